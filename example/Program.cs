// Starts the game as Unity would: `dotnet run --project example -- [host:port]` (default 127.0.0.1:8001),
// then reads commands from standard input: click PATH, type PATH TEXT, slide PATH VALUE, back, show, wait SECONDS, quit.
using System;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        Host.Start(args.Length > 0 ? args[0] : "127.0.0.1:8001");
        string line;
        // End of input (ReadLine gives null) stops the loop just like quit. Either way
        // EngineLoop.End runs before exit.
        while ((line = Console.ReadLine()) != null)
        {
            if (!Host.Execute(line, Console.Out))
            {
                break;
            }
        }
        EngineLoop.End();
        return 0;
    }
}
