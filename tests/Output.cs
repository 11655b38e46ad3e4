using System;
using System.IO;
using Xunit;

// The tests capture standard output, so they must not run in parallel.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	static class Output
	{
		public static string Capture(Action action)
		{
			TextWriter standardOutput = Console.Out;
			StringWriter writer = new StringWriter();
			Console.SetOut(writer);
			try
			{
				action();
			}
			finally
			{
				Console.SetOut(standardOutput);
			}
			return writer.ToString();
		}
	}
}
