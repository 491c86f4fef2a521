using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

// Runs the example program, as a player starts it, and types commands into it.
sealed class Play : IDisposable
{
    readonly Process process;
    readonly Task<string> log;
    public string seen = "";

    public Play()
    {
        var start = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet",
            Path.Combine(AppContext.BaseDirectory, "Example.dll"))
        { RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
        process = Process.Start(start);
        log = process.StandardError.ReadToEndAsync();
    }

    // Types the commands and a look; returns what the program printed up to the end of the look.
    public string Do(params string[] commands)
    {
        foreach (var c in commands.Append("look")) process.StandardInput.WriteLine(c);
        var output = new StringBuilder();
        string line;
        while ((line = process.StandardOutput.ReadLine()) is not (null or "")) output.AppendLine(line);
        seen += output;
        return output.ToString();
    }

    public string Log()
    {
        process.StandardInput.Close();
        process.WaitForExit();
        return log.Result;
    }

    public void Dispose()
    {
        if (!process.HasExited) process.Kill();
    }

    public static (float x, float y)[] Where(string screen, string name) =>
        Regex.Matches(screen, "^" + name + @"\(Clone\) \((?<x>\S+), (?<y>\S+)\)", RegexOptions.Multiline)
            .Select(m => (float.Parse(m.Groups["x"].Value, CultureInfo.InvariantCulture), float.Parse(m.Groups["y"].Value, CultureInfo.InvariantCulture))).ToArray();

    public static string Pixel((float x, float y) p) => (p.x * 6 + 540).ToString(CultureInfo.InvariantCulture) + " " + (p.y * 6 + 960).ToString(CultureInfo.InvariantCulture);

    // Steers the car out of the lanes and starts the game.
    public string Start() => Do("key 1 0", "wait 0.3", "key 0 0", "click start");

    // Waits for a car in the middle of the road and drags the player's car onto it.
    public string Crash()
    {
        var screen = Do();
        while (!Where(screen, "(?:red|blue) car").Any(c => c.y > -60 && c.y < 120)) screen = Do("wait 0.25");
        var car = Where(screen, "(?:red|blue) car").First(c => c.y > -60 && c.y < 120);
        return Do("touch began " + Pixel(Where(screen, "player car")[0]), "touch moved " + Pixel(car), "wait 0.02");
    }

    // Runs until the given number of waves are cleared.
    public void Clear(int waves)
    {
        while (Regex.Matches(seen, "sound: victory").Count < waves) Do("wait 1");
    }
}
