// The start: does Unity's part for the game's scripts. It loads the Logo scene, then reads one
// command a line (wait S, tap X Y, drag X1 Y1 X2 Y2, key Escape, look, quit) until quit or the
// end of the input, and prints what the engine logs as it happens.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Engine.output = line => Console.WriteLine(Time.time.ToString("0.00") + " " + line);
        Host.Start("Logo");
        string command;
        while (!Engine.quit && (command = Console.ReadLine()) != null)
        {
            if (command.Trim() == "quit") break;
            foreach (string line in Host.Run(command)) Console.WriteLine(line);
        }
    }
}
