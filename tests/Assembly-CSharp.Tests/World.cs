// The test fixture: every test starts from an empty engine with the example's scene builders
// registered, a fixed random seed and no game server (GAME_SERVER unset). The engine is one world
// per process, so the tests run one at a time.
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class World : IDisposable
{
    protected TicketServer.Server server;

    protected World()
    {
        Host.Reset();
        Scenes.Register();
        UnityEngine.Random.InitState(1);
        Environment.SetEnvironmentVariable("GAME_SERVER", null);
    }

    /// <summary>Starts the game server stand-in on a free loopback port and points the app at it.</summary>
    protected TicketServer.Server Serve(string winnerFlag = "0")
    {
        server = TicketServer.Server.Start(0, winnerFlag);
        Environment.SetEnvironmentVariable("GAME_SERVER", server.Url);
        return server;
    }

    public void Dispose()
    {
        server?.Stop();
        Environment.SetEnvironmentVariable("GAME_SERVER", null);
    }

    protected static GameObject Find(string name) { return Scenes.Find(name); }
    /// <summary>Shown to the player: active, its UI enabled, no enclosing Canvas switched off.</summary>
    protected static bool Shown(string name) { GameObject go = Find(name); return go != null && Scenes.Visible(go); }
    protected static T Get<T>(string name) { return Scenes.Find(name).GetComponent<T>(); }
    protected static void Step(int frames = 1) { Host.Step(frames); }
    protected static void Load(string scene) { Host.Load(scene); }

    /// <summary>Runs a command of the start program, as the player types it; it must be doable.</summary>
    protected static void Do(string command) { Assert.True(Program.Command(command), command); }
}
