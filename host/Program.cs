using System;
using System.IO;
using UnityEngine;

namespace Host;

// The start: boots the game on a save folder (argument 1, env GAME_DATA, or ./save) and runs the commands read
// from standard input until quit or EOF; piped commands are echoed.
public static class Program
{
	public static void Main(string[] args) {
		string data = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("GAME_DATA") ?? "save";
		Shell.Boot(Path.GetFullPath(data));
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			if (Console.IsInputRedirected) Console.WriteLine("> " + line);
			Console.Write(Shell.Run(line));
		}
		if (!Engine.quit) Console.Write(Shell.Run("quit"));
	}
}
