// The start: a console host that plays the Unity editor's part. It registers the scenes and
// prefabs, loads "index" and reads commands, one a line (see Host).
using System;

public static class Program
{
    public static void Main()
    {
        UnityEngine.Random.InitState(1);
        Scenes.Register();
        UnityEngine.Engine.LoadSceneNow("index");
        var host = new Host(Console.Out);
        string line;
        while (!host.Quit && (line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            host.Execute(line);
        }
    }
}
