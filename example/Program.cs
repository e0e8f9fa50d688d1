using System;

/// <summary>
/// dotnet run --project example [PREFS_FILE]: plays the game from commands on standard input.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Host.Start(args.Length > 0 ? args[0] : "playerprefs.txt");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (Console.IsInputRedirected)
				Console.WriteLine("> " + line);
			if (!Host.Command(line))
				break;
		}
		Host.Quit();
	}
}
