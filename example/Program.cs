// The console host: does the engine's part for the game's scripts. It builds the Title scene,
// runs a frame, then takes one typed command a line, each followed by one frame.
using System;
using System.Text;
using UnityEngine;

/// <summary>Starts the game and reads the typed commands.</summary>
public static class Program
{
	/// <summary>Runs until quit, Application.Quit or the end of the input.</summary>
	public static int Main()
	{
		Console.InputEncoding = Encoding.UTF8;
		Console.OutputEncoding = Encoding.UTF8;
		Scenes.Register();
		Engine.Reset("Title");
		Engine.RunFrame();
		Console.WriteLine("Commands: click NAME, type NAME TEXT, back, frames N, show, quit");
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0)
			{
				continue;
			}
			Console.WriteLine("> " + line);
			if (line == "quit")
			{
				break;
			}
			Host.Command(line);
			Engine.RunFrame();
		}
		Console.WriteLine("Bye");
		return 0;
	}
}
