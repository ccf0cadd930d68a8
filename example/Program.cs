using System;

// The start: plays stage 1 once on the engine stand-in and prints the clear count saved.
public static class Program
{
	public static int Main()
	{
		Play.Setup();
		bool shown = Play.Stage1(Console.WriteLine);
		Console.WriteLine(shown ? "goal screen shown" : "goal screen NOT shown");
		Console.WriteLine("clear count saved for stage 1: " + Play.ClearCount(1));
		return shown ? 0 : 1;
	}
}
