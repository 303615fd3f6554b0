using System;

public static class Program
{
	public static void Main(string[] args)
	{
		Host.Start(args.Length > 0 ? args[0] : null);
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			if (line.Trim() == "")
				continue;
			Console.WriteLine("> " + line.Trim());
			Console.WriteLine(Host.Execute(line));
		}
	}
}
