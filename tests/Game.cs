/*
 * Starts the host as the program does, with PlayerPrefs in a file of the test's own, and runs
 * typed commands, returning what they printed. The engine stand-in is static, so tests run one
 * at a time.
 */
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
    static readonly StringBuilder output = new StringBuilder();

    public static string Start(string scene, params string[] commands)
    {
        PlayerPrefs.FilePath = Path.GetTempFileName();
        return Restart(scene, commands);
    }

    /// <summary>
    /// A new start of the program that keeps the saved PlayerPrefs file.
    /// </summary>
    public static string Restart(string scene, params string[] commands)
    {
        PlayerPrefs.FilePath = PlayerPrefs.FilePath;
        output.Clear();
        Engine.Print = line => output.AppendLine(line);
        Host.Start(scene);
        Run(commands);
        return output.ToString();
    }

    public static string Run(params string[] commands)
    {
        int start = output.Length;
        foreach (string command in commands)
        {
            Host.Run(command);
        }
        return output.ToString(start, output.Length - start);
    }

    /// <summary>
    /// The scene object of that name, active or not.
    /// </summary>
    public static GameObject Find(string name)
    {
        return Engine.Objects.First(o => o.name == name);
    }

    public static T Get<T>(string name)
    {
        return Find(name).GetComponent<T>();
    }
}
