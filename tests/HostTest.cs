using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Engine state is static: each test starts from an empty scene, nothing saved, time running and
// fresh ad counters, and drives the scenes through the host's own commands.
public abstract class HostTest
{
    readonly StringWriter output = new StringWriter();

    protected HostTest()
    {
        Console.SetOut(output);
        Host.Register();
        Host.Run("load Empty");
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        GameManager.Instance = new GameManager();
        Printed();
    }

    // What the game and the host printed since the last call.
    protected string Printed()
    {
        var text = output.ToString();
        output.GetStringBuilder().Clear();
        return text;
    }

    protected string Run(params string[] lines)
    {
        foreach (var line in lines) Host.Run(line);
        return Printed();
    }

    protected static GameObject Find(string name) => GameObject.Find(name);
    protected static bool Active(string name) => GameObject.Find(name) != null;
}
