// The start: does the engine host's part (scene list, frame loop, input) and reads commands, one a line.
using System;
using System.IO;

public static class Program
{
	public static int Main(string[] args)
	{
		// Saves go to "save" under the working folder unless --data names another, and the seed
		// comes from the tick count unless --seed gives one.
		string data = Path.Combine(Directory.GetCurrentDirectory(), "save");
		int seed = Environment.TickCount;
		// Arguments are read in pairs. A lone trailing argument is ignored, and an unknown flag
		// prints the usage and exits with 2.
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--data") data = args[i + 1];
			else if (args[i] == "--seed") seed = int.Parse(args[i + 1]);
			else { Console.Error.WriteLine("usage: host [--data DIR] [--seed N]"); return 2; }
		}
		Directory.CreateDirectory(data);
		Host.Start(data, seed);
		Console.WriteLine("started: scene " + UnityEngine.Application.loadedLevelName);
		string line;
		while (!UnityEngine.EngineDriver.QuitRequested && (line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length == 0) continue;
			Console.WriteLine(Host.Run(line));
		}
		// At the end of input the app is still sent a quit, and its reply is printed.
		if (!UnityEngine.EngineDriver.QuitRequested) Console.WriteLine(Host.Run("quit"));
		return 0;
	}
}
