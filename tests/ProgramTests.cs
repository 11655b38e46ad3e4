/*
 * Runs the toast program's entry point with chosen arguments, then checks what it prints and
 * whether the temp file remains. A valid toast prints under app id "Tower" and its file is
 * deleted, malformed XML throws and the file is kept, and no argument or a missing file prints
 * nothing.
 */
using System.IO;
using System.Reflection;
using System.Xml;
using Xunit;

namespace Tests
{
	public class ProgramTests
	{
		static void Run(params string[] args)
		{
			// DoNotWrapExceptions lets exceptions from Main surface unchanged, so Assert.Throws
			// sees the XmlException rather than a TargetInvocationException.
			Assembly.Load("GarmeRel.Win10").EntryPoint
				.Invoke(null, BindingFlags.DoNotWrapExceptions, null, new object[] { args }, null);
		}

		static string ToastFile(string xml)
		{
			string path = Path.GetTempFileName();
			File.WriteAllText(path, xml);
			return path;
		}

		[Fact]
		public void ShowsTheToastAndDeletesTheFile()
		{
			string path = ToastFile("<toast><visual><binding template=\"ToastGeneric\">"
				+ "<text>Build done</text><text>All green</text></binding></visual></toast>");

			Assert.Equal("Tower: Build done | All green", Output.Capture(() => Run(path)).TrimEnd());
			Assert.False(File.Exists(path));
		}

		[Fact]
		public void BadXmlThrowsAndKeepsTheFile()
		{
			string path = ToastFile("<toast><text>open");

			Assert.Throws<XmlException>(() => Run(path));
			Assert.True(File.Exists(path));
			File.Delete(path);
		}

		[Fact]
		public void WrongArgumentCountOrMissingFileShowsNothing()
		{
			string path = ToastFile("<toast><text>Kept</text></toast>");

			Assert.Equal("", Output.Capture(() => Run()));
			Assert.Equal("", Output.Capture(() => Run(path + ".missing")));
			Assert.True(File.Exists(path));
			File.Delete(path);
		}
	}
}
