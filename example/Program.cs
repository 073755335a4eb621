// The start: registers the scenes, loads PreHome and runs frames, printing each scene change (the game's own
// Debug.Log lines go to standard output too). With --to Lobby or --to Game it presses, as a player would, the
// buttons that lead there: Play on Home, then Create Room in the Lobby once it has joined the lobby.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    const string Usage = "usage: dotnet run --project example [-- [--frames N] [--to Home|Lobby|Game] [--prefs FILE]]";

    public static int Main(string[] args)
    {
        int frames = 300;
        string target = "Home";
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--frames" && i + 1 < args.Length && int.TryParse(args[i + 1], out frames))
                i++;
            else if (args[i] == "--to" && i + 1 < args.Length && (args[i + 1] == "Home" || args[i + 1] == "Lobby" || args[i + 1] == "Game"))
                target = args[++i];
            else if (args[i] == "--prefs" && i + 1 < args.Length)
                StandIn.PlayerPrefsPath = args[++i];
            else
            {
                Console.Error.WriteLine(Usage);
                return 2;
            }
        }
        Console.WriteLine("PlayerPrefs: " + StandIn.PlayerPrefsPath);

        Scenes.Register();
        StandIn.LoadScene("PreHome");
        string shown = null;
        bool pressed = false;
        for (int frame = 0; ; frame++)
        {
            string scene = SceneManager.GetActiveScene().name;
            if (scene != shown)
            {
                Console.WriteLine("== Scene: " + scene + " (frame " + Time.frameCount + ")");
                shown = scene;
                pressed = false;
            }
            if (frame == frames)
                break;
            if (!pressed && scene == "Home" && target != "Home" && UIHomeDirector.mInstance != null && Time.timeSinceLevelLoad > 1f)
            {
                Console.WriteLine("== Press: Play");
                UIHomeDirector.mInstance.PlayBtnPressed();
                pressed = true;
            }
            else if (!pressed && scene == "Lobby" && target == "Game" && UILobbyDirector.mInstance != null && UILobbyDirector.mInstance.newRoomViewBtn.gameObject.activeSelf)
            {
                Console.WriteLine("== Press: Create Room");
                UILobbyDirector.mInstance.CreateNewRoom();
                pressed = true;
            }
            StandIn.Step();
        }
        return 0;
    }
}
