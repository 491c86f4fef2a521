using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// One test for each thing the game does, through the example program: what the player sees,
// hears or gets.
public class GameTests
{
    const string Cars = "(?:red|blue) car";
    static readonly float[] Lanes = { -60, 0, 60 };

    static float Scroll(string screen) => float.Parse(Regex.Match(screen, @"scrolled \(0, (\S+)\)").Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);

    // The first thing in a is found again in b, moved down by dy.
    static void MovedDown(string a, string b, string name, float dy)
    {
        var first = Play.Where(a, name)[0];
        Assert.Contains(Play.Where(b, name), p => p.x == first.x && Math.Abs(p.y - (first.y - dy)) < 0.1);
    }

    [Fact]
    public void TitleScreenHoldsOffWavesAndCountdown()
    {
        using var play = new Play();
        var screen = play.Do("wait 8");
        Assert.Contains("sound: engine (loop)", screen);
        Assert.Contains("banner: shown at Bottom", screen);
        Assert.Contains("player car(Clone) (0, -130)", screen);
        Assert.Contains("\ntitle\n", screen);
        Assert.DoesNotContain("Timer", screen);
        Assert.Empty(Play.Where(screen, Cars));
        Assert.DoesNotContain("Spawning Wave", play.Log());
    }

    [Fact]
    public void StartHidesTitleAndTurnsWavesOn()
    {
        using var play = new Play();
        var screen = play.Start();
        Assert.Contains("banner: destroyed\nsound: start\n", screen);
        Assert.DoesNotContain("\ntitle\n", screen);
        Assert.Contains("\nwave count\n", screen);
        Assert.Contains("wave count \"Wave 1\"", play.Do("wait 6"));
        Assert.Contains("analytics: game_started track_id=1", play.Log());
    }

    [Fact]
    public void CountdownShowsEachWordForASecondWithItsClip()
    {
        using var play = new Play();
        play.Start();
        Assert.Contains("Timer \"READY..\"", play.Do("wait 0.5"));
        var set = play.Do("wait 1");
        Assert.Contains("sound: countdown beep\n", set);
        Assert.Contains("Timer \"SET...\"", set);
        var go = play.Do("wait 1");
        Assert.Contains("sound: countdown go\n", go);
        Assert.Contains("Timer \"GO!.\"", go);
        Assert.DoesNotContain("Timer", play.Do("wait 1"));
    }

    [Fact]
    public void WaveSpawnsAtTheLanesClearsAndTheNextIsFaster()
    {
        using var play = new Play();
        play.Start();
        var spawned = Play.Where(play.Do("wait 5.5"), Cars);
        Assert.NotEmpty(spawned);
        Assert.All(spawned, c => Assert.True(Lanes.Contains(c.x) && c.y > 160));
        play.Clear(1);
        var a = play.Do("wait 6");
        Assert.Contains("wave count \"Wave 2\"", a);
        MovedDown(a, play.Do("wait 0.5"), Cars, 65 * 0.5f);
    }

    [Fact]
    public void TrafficMovesDownAtTheWaveSpeedAndGoesOffScreen()
    {
        using var play = new Play();
        play.Start();
        var a = play.Do("wait 6.5");
        MovedDown(a, play.Do("wait 0.5"), Cars, 40 * 0.5f);
        Assert.Empty(Play.Where(play.Do("wait 10"), Cars));
    }

    [Fact]
    public void SteeringByTouchKeepsTheOffsetAndByKeys()
    {
        using var play = new Play();
        Assert.Contains("player car(Clone) (10, -110)", play.Do("touch began 600 180", "touch moved 660 300", "touch ended 660 300"));
        Assert.Contains("player car(Clone) (-40, -110)", play.Do("key -1 0", "wait 0.5", "key 0 0"));
    }

    [Fact]
    public void CarStaysOnScreenAtTheEdges()
    {
        using var play = new Play();
        Assert.Contains("player car(Clone) (78, 140)", play.Do("key 1 1", "wait 3"));
        Assert.Contains("player car(Clone) (-78, -140)", play.Do("key -1 -1", "wait 4"));
    }

    [Fact]
    public void CrashShakesShowsTheMenuAndTheCrown()
    {
        using var play = new Play();
        play.Start();
        var screen = play.Crash();
        Assert.Contains("sound: crash\nsound off: engine\n", screen);
        Assert.Contains("banner: shown at Bottom", screen);
        Assert.DoesNotContain("camera at 0 0", screen);
        screen = play.Do("wait 0.1");
        Assert.Contains("camera at 0 0", screen);
        Assert.Contains("player car", screen);
        Assert.DoesNotContain("restart menu", screen);
        screen = play.Do("wait 1");
        Assert.Contains("\nrestart menu\n", screen);
        Assert.DoesNotContain("player car", screen);
        Assert.Contains("stat UI \"0 waves completed.\"", screen);
        Assert.Contains("\npoop\n", screen);
        Assert.Contains("sound: poop", play.Do("wait 2"));
    }

    [Fact]
    public void CrashAfterFiveWavesGetsCopper()
    {
        using var play = new Play();
        play.Start();
        play.Clear(5);
        var screen = play.Crash();
        Assert.Contains("\ncopper crown\n", screen);
        Assert.Contains("stat UI \"5 waves completed.\"", screen);
    }

    [Fact]
    public void RestartLoadsSceneOneWithWavesMusicAndCountdown()
    {
        using var play = new Play();
        play.Start();
        play.Crash();
        var screen = play.Do("wait 1.1", "click restart", "wait 0.02");
        Assert.Contains("scene 1", screen);
        Assert.Contains("banner: hidden", screen);
        Assert.Matches(@"sound: track \d\n", screen);
        Assert.Matches(@"artist credit ""track \d - DUSK 'Alex Morrow'""", screen);
        Assert.Contains("Timer \"READY..\"", screen);
        Assert.Contains("wave count \"Wave 1\"", play.Do("wait 5.5"));
        Assert.Contains("analytics: level_restarted track_id=2", play.Log());
    }

    [Fact]
    public void LeaderboardSignedOutOpensNothing()
    {
        using var play = new Play();
        play.Start();
        play.Crash();
        Assert.DoesNotContain("leaderboard", play.Do("wait 1.1", "click ranks"));
        Assert.Contains("No score loaded.", play.Log());
    }

    [Fact]
    public void SignedInCrashReportsTheScoreThatTheLeaderboardShows()
    {
        using var play = new Play();
        play.Do("signin");
        play.Start();
        play.Clear(1);
        var screen = play.Crash();
        Assert.Contains("achievement unlocked: achievement1", screen);
        Assert.Contains("score 1 reported to Rankings", screen);
        screen = play.Do("wait 1.1", "click ranks");
        Assert.Contains("stat UI \"1 wave completed.\"", screen);
        Assert.Contains("leaderboard Rankings (Today):\n  1. 1\n", screen);
        var log = play.Log();
        Assert.Matches(@"Loaded \d+ from leadeboard Rankings", log);
        Assert.Contains("Score: 1; rank: 1", log);
    }

    [Fact]
    public void ShareSavesAScreenshotAndSharesIt()
    {
        using var play = new Play();
        play.Start();
        play.Crash();
        var screen = play.Do("wait 1.1", "click share", "wait 0.02");
        Assert.Contains("banner: hidden\nbanner: shown at Bottom\n", screen);
        var shared = Regex.Match(screen, "share (\\S+): \"Can you get further\\?");
        Assert.True(shared.Success);
        Assert.True(File.Exists(shared.Groups[1].Value));
    }

    [Fact]
    public void RateAsksForARatingFromTheMenuOnly()
    {
        using var play = new Play();
        Assert.Contains("no rate button on screen", play.Do("click rate"));
        play.Start();
        play.Crash();
        Assert.Contains("rating requested", play.Do("wait 1.1", "click rate"));
    }

    [Fact]
    public void CloudsComeFromTheirPointsAndDrift()
    {
        using var play = new Play();
        var a = play.Do("wait 4");
        Assert.All(Play.Where(a, "cloud"), c => Assert.Contains(c.x, Lanes));
        MovedDown(a, play.Do("wait 0.5"), "cloud", 20 * 0.5f);
    }

    [Fact]
    public void PauseSlowsTheGameAndATapResumes()
    {
        using var play = new Play();
        var a = Scroll(play.Do("pause"));
        var b = Scroll(play.Do("wait 1"));
        Assert.InRange(b - a, 0.3f, 0.5f);
        Assert.InRange(Scroll(play.Do("touch began 540 180", "wait 1")) - b, 3.9f, 4.1f);
    }

    [Fact]
    public void RoadScrollsPromptBlinksAndCrownsAnimate()
    {
        using var play = new Play();
        Assert.Contains("prompt \"TAP TO START\"", play.Do());
        var shown = play.Do("wait 0.55");
        Assert.Contains("prompt \"TAP TO START\"", shown);
        var hidden = play.Do("wait 0.5");
        Assert.Contains("\nprompt\n", hidden);
        Assert.InRange(Scroll(hidden) - Scroll(shown), 1.9f, 2.1f);
        Assert.Contains("prompt \"TAP TO START\"", play.Do("wait 0.5"));
        Assert.Matches(new Regex("crown 1: doAnimation.*crown 2: doAnimation.*crown 3: doAnimation", RegexOptions.Singleline), play.seen);
    }

    [Fact]
    public void PlayButtonLoadsTheNextScene()
    {
        using var play = new Play();
        var screen = play.Do("click play", "wait 0.02");
        Assert.Contains("scene 1", screen);
        Assert.Contains("Timer \"READY..\"", screen);
        Assert.Contains("analytics: game_started track_id=1", play.Log());
    }

    [Fact]
    public void AllWavesDoneShowsCompletionAndGoldAndStartOverReloads()
    {
        using var play = new Play();
        play.Start();
        play.Clear(10);
        var screen = play.Do("wait 0.1");
        Assert.Contains("completion text \"ALL WAVES COMPLETE!\"", screen);
        Assert.Contains("\ngold crown\n", screen);
        Assert.Contains("\nrestart menu\n", screen);
        Assert.DoesNotContain("wave count", screen);
        screen = play.Do("click startover", "wait 0.02");
        Assert.Contains("scene 1", screen);
        Assert.DoesNotContain("banner: destroyed", screen);
        Assert.DoesNotContain("level_restarted", play.Log());
    }
}
