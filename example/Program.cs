// The start: does Unity's part (the device's native side, the saved prefs' place, the scenes, the
// frames) and reads the host's commands from standard input. With the argument "pridalin" it runs
// the PRIDALIN library's example instead.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		string save = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".parking-example");
		for (int i = 0; i + 1 < args.Length; i++) if (args[i] == "--save") save = args[i + 1];
		Host.Reset(save);
		NativeInternal.Map(typeof(EpisodManagerAtMainScreen).Assembly);

		if (Array.IndexOf(args, "pridalin") >= 0) PridalinExample.Run();
		else
		{
			Scenes.Register();
			Host.LoadScene(0);
		}
		Host.Step();

		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (line.Trim() == "quit") break;
			Host.Log.WriteLine("> " + line.Trim());
			Commands.Run(line);
		}
	}
}
