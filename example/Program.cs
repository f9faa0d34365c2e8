// The start: plays Animals House from typed commands, one a line (see README.md).
// The argument names the file that keeps PlayerPrefs (rankings, stage progress) between starts.
using System;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        PlayerPrefs.path = args.Length > 0 ? args[0] : "playerprefs.txt";
        Scene scene = new Scene(Console.Out);
        Console.WriteLine("Animals House: click NAME, tap NAME, hold NAME SECONDS, wait SECONDS, show [NAME]");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                scene.Command(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e);
            }
        }
    }
}
