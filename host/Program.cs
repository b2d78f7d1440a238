using System;
using System.IO;
using UnityEngine;

namespace Host
{
	// The start: boots the game on a save folder and reads commands from standard input until quit or EOF.
	public static class Program
	{
		public static void Main(string[] args)
		{
			string data = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("GAME_DATA") ?? "save";
			Shell.Boot(Path.GetFullPath(data));
			string line;
			while (!Engine.quit && (line = Console.ReadLine()) != null)
			{
				if (Console.IsInputRedirected)
				{
					Console.WriteLine("> " + line);
				}
				Console.Write(Shell.Run(line));
			}
			if (!Engine.quit)
			{
				Console.Write(Shell.Run("quit"));
			}
		}
	}
}
