// Stand-in for the Windows toast notification API, whose host (Windows' notification platform) is
// not on this machine: a notifier "shows" a toast by writing its app id and texts to standard output.
using System;
using System.Collections.Generic;
using System.Xml;

namespace Windows.Data.Xml.Dom
{
	public class XmlDocument
	{
		internal System.Xml.XmlDocument Document = new System.Xml.XmlDocument();

		public void LoadXml(string xml)
		{
			Document.LoadXml(xml);
		}
	}
}

namespace Windows.UI.Notifications
{
	public class ToastNotification
	{
		internal Windows.Data.Xml.Dom.XmlDocument Content;

		public ToastNotification(Windows.Data.Xml.Dom.XmlDocument content)
		{
			Content = content;
		}
	}

	public static class ToastNotificationManager
	{
		public static ToastNotifier CreateToastNotifier(string applicationId)
		{
			return new ToastNotifier(applicationId);
		}
	}

	public class ToastNotifier
	{
		private string fApplicationId;

		internal ToastNotifier(string applicationId)
		{
			fApplicationId = applicationId;
		}

		public void Show(ToastNotification notification)
		{
			List<string> texts = new List<string>();
			foreach (XmlNode text in notification.Content.Document.GetElementsByTagName("text"))
			{
				texts.Add(text.InnerText);
			}
			Console.WriteLine(fApplicationId + ": " + string.Join(" | ", texts));
		}
	}
}
