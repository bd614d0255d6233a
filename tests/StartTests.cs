// The game's start: the loading screen, then the menu and its intro.
using UnityEngine;
using Xunit;

/// <summary>
/// Both tests begin with Game.Start, which opens the Loading scene.
/// </summary>
public class StartTests
{
    [Fact]
    public void LoadingLeadsToTheMenuWhoseIntroEndsWithTheFirstCharacter()
    {
        Game.Start();
        // ScenaMain loads between 1.9 and 2.1 seconds after the start.
        Game.Do("wait 1.9");
        Assert.Equal("Loading", Application.loadedLevelName);
        Game.Do("wait 0.2");
        Assert.Equal("ScenaMain", Application.loadedLevelName);
        // Two seconds later the intro has scrolled back to 0, marked Krug1, and is playing Dinah's
        // introduction from Button1.
        Game.Do("wait 2");
        Assert.Equal(0, Game.Get<UnityEngine.UI.Scrollbar>("Characters/Holder/ScrollRect/Scrollbar").value);
        Assert.True(Game.Find("Characters/Holder/Kruzici/Krug1").activeSelf);
        var dinah = Game.Get<AudioSource>("Characters/Holder/ScrollRect/Holder/Button1");
        Assert.Equal("introduce Dinah", dinah.clip.name);
        Assert.True(dinah.isPlaying);
        Game.NoExceptions();
    }

    [Fact]
    public void SampleSessionRunsToItsEndWithoutAnException()
    {
        Game.Start();
        // sesija.txt, next to the test binary, holds one Game.Do command per line. The run must
        // end in ScenaMain with HomeSound inactive.
        foreach (var line in System.IO.File.ReadAllLines(System.IO.Path.Combine(System.AppContext.BaseDirectory, "sesija.txt")))
            Game.Do(line);
        Assert.Equal("ScenaMain", Application.loadedLevelName);
        Assert.False(Game.Find("HomeSound").activeSelf);
        Game.NoExceptions();
    }
}
