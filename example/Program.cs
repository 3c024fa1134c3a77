using System;
using System.IO;
using UnityEngine;

// Plays the Unity engine's part: loads the scene, runs the first frame, then reads the player's
// commands from standard input until quit or the end of input.
// Settings: GAME_DATA, the folder of the save file (default ./gamedata); GAME_SERVER, the entry
// page (default the entry server stand-in at http://127.0.0.1:8642/lib/bnvrz.php).
string dataPath = Environment.GetEnvironmentVariable("GAME_DATA") ?? Path.GetFullPath("gamedata");
string serverUrl = Environment.GetEnvironmentVariable("GAME_SERVER") ?? "http://127.0.0.1:8642/lib/bnvrz.php";

Scene.Load(dataPath, serverUrl);
Engine.RunFrame();
Debug.Log(Commands.Help);

string line;
while (!Engine.quitting && (line = Console.ReadLine()) != null)
{
    try
    {
        Commands.Run(line);
    }
    catch (Exception)
    {
        Debug.Log("Can't do that: " + line);
    }
}
