using System;
using System.Linq;

/// <summary>
/// Starts the game in the MainMenu scene and plays the commands typed on stdin, one a line.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        new Game(Console.Out, args.Contains("--unity-ads")).Run(Console.In);
    }
}
