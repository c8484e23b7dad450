using System;

/// <summary>
/// Registers the scenes, loads the menu, then reads one command a line until quit or the end of
/// input. Exits with 1 when a script threw.
/// </summary>
public static class Program
{
    public static int Main()
    {
        Host.Start();
        string line;
        while ((line = Console.ReadLine()) != null && Host.Do(line))
        {
        }
        if (line == null)
        {
            Host.Do("quit");
        }
        return UnityEngine.Engine.Errors > 0 ? 1 : 0;
    }
}
