// Stand-in for the Bleach Online Electron client: prints what the launcher started it with.
using System;
using System.IO;

internal static class Electron
{
    private static void Main(string[] args)
    {
        Console.WriteLine("{0} {1} {2}:{3}{4}", string.Join(" ", args), Directory.GetCurrentDirectory(),
            Environment.GetEnvironmentVariable("BLEACH_SERVER_HOST"),
            Environment.GetEnvironmentVariable("BLEACH_SERVER_PORT"),
            Environment.GetEnvironmentVariable("BLEACH_SERVER_PATH"));
    }
}
