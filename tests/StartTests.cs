/*
 * Checks the loading flow and GameManager audio. LoadingScene builds a bar whose 70-wide sprite
 * LoadingScript reveals over time. The first test loads through the "Loading" level and reads the
 * bar's width as time passes. The second fills GameManager clip arrays and checks the AudioSource
 * and the log.
 */
using UnityEngine;
using Xunit;

public class StartTests : SceneTest
{
    static SpriteRenderer LoadingScene()
    {
        var bar = Make("bar").AddComponent<SpriteRenderer>();
        // A width of 70 makes each seventh exactly 10.
        bar.sprite = NewSprite("bar", 70);
        bar.gameObject.AddComponent<LoadingScript>();
        return bar;
    }

    [Fact]
    public void LoadLevelGoesThroughLoadingThatRevealsTheBarBySevenths()
    {
        // LoadLevel goes to "Loading" first; the bar is built in that level.
        GameManager.LoadLevel("Kitchen");
        Assert.Equal("Loading", Application.loadedLevelName);
        var bar = LoadingScene();
        Player.Run(1.1f);
        // At 1.1 seconds one seventh shows; at 6.1, six sevenths (60); at 7.1, all 70, and Kitchen
        // is loaded.
        Assert.Equal(10, bar.sprite.rect.width, 3);
        Player.Run(5);
        Assert.Equal(60, bar.sprite.rect.width, 3);
        Assert.Equal("Loading", Application.loadedLevelName);
        Player.Run(1);
        Assert.Equal(70, bar.sprite.rect.width, 3);
        Assert.Equal("Kitchen", Application.loadedLevelName);

        Player.Clear();
        // With a null name, the full run ends at level index 0.
        GameManager.LoadLevel(null);
        LoadingScene();
        Player.Run(7.1f);
        Assert.Equal(0, Application.loadedLevel);

        GameManager.LoadLevel("Bath");
        // Calling NextScene directly loads Bath without waiting.
        LoadingScene().GetComponent<LoadingScript>().NextScene();
        Assert.Equal("Bath", Application.loadedLevelName);
    }

    [Fact]
    public void GameManagerPlaysMusicAndGoodAndBadSounds()
    {
        var g = Make("GameManager");
        var music = g.AddComponent<AudioSource>();
        var manager = g.AddComponent<GameManager>();
        manager.backMusic = new[] { Clip("menu"), Clip("wash") };
        manager.Au_good = new[] { Clip("yay", 2) };
        manager.Au_bad = new[] { Clip("oops", 3) };
        Player.Frame();

        manager.changeBackGround(1);
        Assert.Same(manager.backMusic[1], music.clip);
        Assert.True(music.isPlaying);
        GameManager.PauseSound();
        Assert.False(music.isPlaying);
        GameManager.PlaySound();
        Assert.True(music.isPlaying);

        GameManager.PlayGood();
        Assert.Contains("play yay", log.ToString());
        // getSoundLength gives the length of the last good or bad clip: 2, then 3 seconds.
        Assert.Equal(2, GameManager.getSoundLength(), 3);
        GameManager.PlayBad();
        Assert.Contains("play oops", log.ToString());
        Assert.Equal(3, GameManager.getSoundLength(), 3);
    }
}
