// The console program that plays Unity's part: it starts the game on the engine stand-in, then
// reads one command a line from standard input (see README.md) until quit.
using System;

static class Program
{
	static void Main (string[] args)
	{
		int seed = Environment.TickCount;
		int at = Array.IndexOf (args, "--seed");
		if (at >= 0 && at + 1 < args.Length) {
			seed = int.Parse (args [at + 1]);
		}
		Host host = new Host ();
		host.Boot (seed);
		string line;
		while ((line = Console.ReadLine ()) != null && host.Run (line) != null) {
		}
	}
}
