using System;

/// <summary>
/// Starts the game and reads a player's input as commands, one a line, until the input ends or the
/// game quits.
/// </summary>
static class Program
{
    static void Main()
    {
        GameHost.Start();
        string line;
        while (!GameHost.Quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            GameHost.Execute(line);
        }
    }
}
