// The game's start on this machine: the phone's part is played by Host, and typed commands stand
// for the player's taps (see README.md). At the end of the input the game quits.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        var data = Environment.GetEnvironmentVariable("DRESSUP_DATA")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "dressup-game");
        Host.Start(data, Environment.GetEnvironmentVariable("DRESSUP_SERVER"));
        string line;
        while ((line = Console.ReadLine()) != null) Host.Execute(line);
        Application.Quit();
    }
}
