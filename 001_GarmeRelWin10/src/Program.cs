/*
 * Shows the toast XML from the file at the single argument path as a Windows notification under
 * the notifier id "Tower", then deletes that file.
 */
using System.IO;

using Windows.Data.Xml.Dom;
using Windows.UI.Notifications;

namespace GarmeRel.Win10
{
	class Program
	{
		static void Main(string[] args)
		{
			// Any other argument count, or a missing file, exits silently with nothing shown.
			if (args.Length != 1)
			{
				return;
			}
			string xmlPath = args[0];
			if (!File.Exists(xmlPath))
			{
				return;
			}

			string xml;
			using (StreamReader streamReader = new StreamReader(xmlPath))
			{
				xml = streamReader.ReadToEnd();
			}
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.LoadXml( xml );
			ToastNotification toast = new ToastNotification( xmlDoc );
			ToastNotificationManager.CreateToastNotifier( "Tower" )
									.Show( toast );

			// Deletion runs only after Show returns, so malformed XML that makes LoadXml throw
			// leaves the file in place.
			File.Delete(xmlPath);
		}
	}
}
