using System;
using System.IO;
using Soomla.Store;
using Soomla.Store.Example;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the engine, the store and the scripts' static flags afresh, and reads what
/// the scripts log.
/// </summary>
public abstract class Scene : IDisposable
{
    readonly StringWriter log = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected Scene()
    {
        Player.Reset();
        Market.Reset();
        global.bInitSoomla = global.bShowAds = global.bShowApplovin = true;
        RemoveAds.NonConsumableItems = null;
        Console.SetOut(log);
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }

    protected string Log { get { return log.ToString(); } }

    protected static T Add<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    protected static void Frames(int count, float seconds = 0.25f)
    {
        for (int i = 0; i < count; i++) Player.Frame(seconds);
    }
}
