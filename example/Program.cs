// The start: a console program that plays the engine's part for the game's scripts.
// dotnet run --project example -- SCENE   (no SCENE: stops at the menu and prints it)
using System;

public static class Program
{
    public static int Main(string[] args)
    {
        Jeu.Lancer(args.Length > 0 ? args[0] : null, Console.Out);
        return 0;
    }
}
