using System;
using System.Diagnostics;
using System.IO;
using System.Text.Json;
using UnityEngine;

// Plays the game as a player does: the game-server stand-in on a free loopback port, and the host (example/) started
// as its own process in a fresh folder (so PlayerPrefs start empty), fed the given commands; returns what it printed.
public static class Game
{
    public const string LOGIN = "UI Root/LoginViewScript(Clone)/loginManagerParent/";
    public const string CREATE = "UI Root/CreatePlayerViewScript(Clone)/";
    public const string MAIN_UI = "UI Root/ConquerMapViewScript(Clone)/ComponentParents0/MainUI(Clone)/";

    public static string Play(params string[] commands)
    {
        // Port 0 lets the system pick a free port, so tests running together never collide.
        int port = GameServer.Listen(0);
        // A new GUID name per call, so no two plays share a folder or its PlayerPrefs.
        string folder = Path.Combine(Path.GetTempPath(), "game-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        // The DLL path is quoted so that a base directory containing spaces still reaches the host
        // as one argument.
        ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "GameHost.dll") + "\" 127.0.0.1:" + port);
        start.WorkingDirectory = folder;
        start.RedirectStandardInput = true;
        start.RedirectStandardOutput = true;
        start.RedirectStandardError = true;
        using (Process host = Process.Start(start))
        {
            // Standard error is drained and discarded. Left unread, a full error pipe could stall
            // the host while we wait on its output.
            host.ErrorDataReceived += delegate { };
            host.BeginErrorReadLine();
            foreach (string command in commands)
            {
                host.StandardInput.WriteLine(command);
            }
            // "quit" must come last. Until the host exits and closes its output, ReadToEnd never
            // returns.
            host.StandardInput.WriteLine("quit");
            // All output is read before waiting for exit, so the host can never block on a full
            // output pipe.
            string output = host.StandardOutput.ReadToEnd();
            // The host gets at most a minute to exit after its output closes, and the result of
            // the wait is not checked.
            host.WaitForExit(60000);
            Directory.Delete(folder, true);
            return output;
        }
    }

    // the click on the main city's button of a function: MainUI puts the function table's entries of each position
    // (7 left, 1 top, 2 bottom, 3 right) on that row's buttons in table order
    public static string FunctionButton(int functionId)
    {
        string text = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "json", "function.txt"));
        JsonElement items = JsonDocument.Parse(text).RootElement.GetProperty("items");
        // If the id is not in the table, position stays -1 and the button falls on the right row.
        int position = -1;
        int index = 0;
        // This loop does not break, so if an id appears twice, the later entry's position wins.
        foreach (JsonElement item in items.EnumerateArray())
        {
            if (item.GetProperty("Event").GetInt32() == functionId)
            {
                position = item.GetProperty("Position").GetInt32();
            }
        }
        // Counts the entries in the same position before the function's first entry. Example: two
        // left entries ahead of it give "leftButtons2".
        foreach (JsonElement item in items.EnumerateArray())
        {
            if (item.GetProperty("Event").GetInt32() == functionId)
            {
                break;
            }
            if (item.GetProperty("Position").GetInt32() == position)
            {
                index++;
            }
        }
        // Any position other than 7, 1 or 2 maps to the right row.
        string row = position == 7 ? "leftButtons" : position == 1 ? "topButtons" : position == 2 ? "bottomButtons" : "rightButtons";
        return "click " + MAIN_UI + row + index;
    }

    // from the start to the main city, creating a player of that name
    public static string[] ToMainCity(string name)
    {
        return new string[]
        {
            "click " + LOGIN + "FastGameScript(Clone)/buttonStart",
            "click " + LOGIN + "ServerScript(Clone)/buttonEnter",
            "type " + CREATE + "labelName " + name,
            "click " + CREATE + "buttonCreate",
            "wait 2"
        };
    }

    // from the start to the main city as the returning player of the third server (level 30, in the country Wei)
    public static readonly string[] IN_COUNTRY =
    {
        "click " + LOGIN + "FastGameScript(Clone)/buttonStart",
        "click " + LOGIN + "ServerScript(Clone)/buttonServerList",
        "wait 1",
        "click UI Root/ServerViewScript(Clone)/serverListInfo/ServerItemInfoScript(Clone)#3/buttonSend",
        "wait 2"
    };

    // the host in this process and its own stand-in server, which can push what a server sends unasked
    // (tests that use it belong to the collection "one game in this process")
    public sealed class Server : IDisposable
    {
        private readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".json");
        private readonly int port = GameServer.Listen(0);

        public Server()
        {
            // The host's statics outlive a test in this process, so they are cleared before a new
            // game starts.
            EngineLoop.Reset();
            GameCache.IsInGame = false;
            AnnouncementViewer2.mResponse = null;
            // The prefs file must be set before Host.Start, so the host begins from this
            // instance's empty prefs.
            EngineLoop.PrefsFile = prefs;
            Host.Start("127.0.0.1:" + port);
        }

        public string Play(params string[] commands)
        {
            StringWriter shown = new StringWriter();
            foreach (string command in commands)
            {
                Host.Execute(command, shown);
            }
            return shown.ToString();
        }

        public void Push(string response)
        {
            GameServer.Push(port, response);
            // Runs frames so the pushed response is handled before the next command.
            Host.Frames(Host.FRAMES_PER_COMMAND);
        }

        public void Dispose()
        {
            EngineLoop.Reset();
            // Each instance owns its own prefs file, so removing it cannot affect another game.
            File.Delete(prefs);
        }
    }
}
