/*
 * Runs the program's entry point with the console redirected and checks that it prints its phase
 * messages in order, then checks the text that MemTarget.ToString builds.
 */
using System;
using System.IO;
using Xunit;

namespace MemApp
{
	public class MemTests
	{
		[Fact]
		public void ProgramPrintsNinePhasesInOrder()
		{
			StringWriter output=new StringWriter();
			TextWriter oldOut=Console.Out;
			TextReader oldIn=Console.In;
			Console.SetOut(output);
			// Supplies one blank line for the closing ENTER prompt.
			Console.SetIn(new StringReader("\n"));
			try
			{
				typeof(MemTarget).Assembly.EntryPoint.Invoke(null,new object[]{new string[0]});
			}
			finally
			{
				// Restoring the console in finally keeps later tests on the real console even if
				// the entry point throws.
				Console.SetOut(oldOut);
				Console.SetIn(oldIn);
			}
			// The final empty string comes from Split after the last newline.
			Assert.Equal(new string[]{
				"Creating a bunch of objects...",
				"Creating a single object...",
				"First GC",
				"Creating an array of objects...",
				"Second GC",
				"Third GC",
				"Creating an unreferenced exception object...",
				"Fourth GC",
				"Finished, press the ENTER key to continue...",
				""},output.ToString().Split(Environment.NewLine));
		}

		[Fact]
		public void ToStringWritesEachInnerValue()
		{
			Assert.Equal("Values: 2 Inner[0]==0 Inner[1]==1 ",new MemTarget(2).ToString());
			Assert.Equal("Values: 0 ",new MemTarget(0).ToString());
		}
	}
}
