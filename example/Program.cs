using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Host.Start(args.Length > 0 ? args[0] : null);
		string line;
		// The app closes on quit, at the end of input, or when the game calls Application.Quit.
		while (!Engine.Closed && (line = Console.ReadLine()) != null)
		{
			if (line.Trim() == "")
				continue;
			Console.WriteLine("> " + line.Trim());
			Console.WriteLine(Host.Execute(line));
		}
		if (!Engine.Closed)
			Engine.Quit();
	}
}
