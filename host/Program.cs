// The start: `dotnet run --project host [-- --prefs FILE --seed N --android --installed ID,ID]` starts
// the game at its first scene and reads typed commands, one a line, from the keyboard or a piped file.
using System;

static class Program
{
	static int Main(string[] args)
	{
		string prefs = "game.prefs";
		int seed = 1;
		bool android = false;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--prefs") prefs = args[++i];
			else if (args[i] == "--seed") seed = int.Parse(args[++i]);
			else if (args[i] == "--android") android = true;
			else if (args[i] == "--installed") AppInstallCheck.InstalledApps.AddRange(args[++i].Split(','));
		}
		Console.WriteLine("commands: " + GameHost.Usage);
		var host = new GameHost(prefs, seed, android, Console.WriteLine);
		string line;
		while ((line = Console.ReadLine()) != null)
			if (!host.Run(line)) break;
		return 0;
	}
}
