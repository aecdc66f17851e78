/*
 * The menu jobs M1 to M10: ButtonsPress, ScenesMusic, DontDestroyAudio and StartMenu in the
 * menu scenes that the host builds.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Printed each time the click sound plays, so its presence in a command's output tells whether
    /// that command made a click.
    /// </summary>
    const string click = "Audio: Play (Click Audio)";

    [Fact]
    public void M1_ButtonsBackAndEscapeNavigateWithAClick()
    {
        Game.Start("Main menu");
        // Each command starts from the scene the previous one reached, so the pairs must stay in
        // this order. Back, NO and Escape all lead to the main menu.
        foreach ((string command, string scene) in new[]
        {
            ("click Statistics Button", "Statistics"), ("click Back Button", "Main menu"), ("click Settings Button", "Settings"),
            ("key Escape", "Main menu"), ("click Rules Button", "Rules"), ("key Escape", "Main menu"),
            ("click Exit Button", "Exit"), ("click Button NO", "Main menu")
        })
        {
            string printed = Game.Run(command);
            Assert.Equal(scene, Engine.SceneName);
            Assert.Contains("Scene: " + scene, printed);
            // Comparing two booleans checks both ways: every click must play the click sound, and
            // Escape must not.
            Assert.Equal(command.StartsWith("click"), printed.Contains(click));
        }
    }

    [Fact]
    public void M2_PlayStopsTheMusicAndLoadsBall()
    {
        Game.Start("Main menu");
        AudioSource music = Game.Get<AudioSource>("BackgroundMusic");
        Assert.True(music.isPlaying);
        // The newline inside the expected text means the music's Stop line comes right before the
        // Ball scene line.
        Assert.Contains("Audio: Stop (BackgroundMusic)\nScene: Ball", Game.Run("click Play Button"));
        Assert.Equal("Ball", Engine.SceneName);
        Assert.False(music.isPlaying);
    }

    [Fact]
    public void M3_YesQuitsAndTheProgramEnds()
    {
        // Game.Start would set a fresh prefs file, but this test calls Host.Main directly, so it
        // sets one itself.
        PlayerPrefs.FilePath = Path.GetTempFileName();
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        // Host.Main reads its commands from standard input. The show after YES is there to prove
        // that nothing runs once the program has quit.
        Console.SetIn(new StringReader("click Exit Button\nclick Button YES\nshow\n"));
        Host.Main(new string[0]);
        Assert.EndsWith("Quit\n", output.ToString());
        // The comma sets this apart from the plain "Scene: Exit" line printed when Exit loads, so
        // it rules out only a later report of the Exit scene.
        Assert.DoesNotContain("Scene: Exit,", output.ToString());
    }

    [Fact]
    public void M4_LinksOpenTheirAddresses()
    {
        // Rules is opened first so that its link exists. The Statistics links are then reached by
        // way of the main menu.
        Game.Start("Main menu", "click Rules Button");
        Assert.Contains("OpenURL: https://ru.wikipedia.org/wiki/Pac-Man", Game.Run("click Rules Link"));
        Game.Run("click Back Button", "click Statistics Button");
        Assert.Contains("OpenURL: https://www.instagram.com/player_one/?hl=ru", Game.Run("click Instagram Logo R"));
        Assert.Contains("OpenURL: https://www.instagram.com/player_two/?hl=ru", Game.Run("click Instagram Logo A"));
    }

    [Fact]
    public void M5_EffectsToggleFlipsTheSettingIconsAndClickSound()
    {
        Game.Start("Main menu", "click Settings Button");
        GameObject on = GameObject.Find("sound on"), off = GameObject.Find("sound off");
        // Turning the effects setting off still clicks, saves "no" and swaps the icons.
        Assert.Contains(click, Game.Run("click Music"));
        Assert.Equal("no", PlayerPrefs.GetString("Music"));
        Assert.False(on.activeSelf);
        Assert.True(off.activeSelf);
        // With effects off, no button clicks, and that includes the music toggle.
        Assert.DoesNotContain(click, Game.Run("click MusicBackground"));
        // The click that turns effects back on is silent too, so the sound follows the setting as
        // it stood before the click.
        Assert.DoesNotContain(click, Game.Run("click Music"));
        Assert.Equal("yes", PlayerPrefs.GetString("Music"));
        Assert.True(on.activeSelf);
        Assert.False(off.activeSelf);
        Assert.Contains(click, Game.Run("click Back Button"));
    }

    [Fact]
    public void M6_MusicToggleStopsAndPlaysTheMusic()
    {
        Game.Start("Main menu", "click Settings Button");
        AudioSource music = Game.Get<AudioSource>("BackgroundMusic");
        GameObject on = GameObject.Find("music on"), off = GameObject.Find("music off");
        // Each press flips the playing state, the saved "MusicBackground" value and which of the
        // two icons is active.
        Assert.Contains("Audio: Stop (BackgroundMusic)", Game.Run("click MusicBackground"));
        Assert.False(music.isPlaying);
        Assert.Equal("no", PlayerPrefs.GetString("MusicBackground"));
        Assert.False(on.activeSelf);
        Assert.True(off.activeSelf);
        Assert.Contains("Audio: Play (BackgroundMusic)", Game.Run("click MusicBackground"));
        Assert.True(music.isPlaying);
        Assert.Equal("yes", PlayerPrefs.GetString("MusicBackground"));
        Assert.True(on.activeSelf);
        Assert.False(off.activeSelf);
    }

    [Fact]
    public void M7_SettingsShowsTheSavedIconsAfterANewStart()
    {
        Game.Start("Main menu", "click Settings Button", "click Music", "click MusicBackground");
        // Restart keeps the prefs file the first start wrote. One frame runs so that the settings
        // scene can set its icons from the saved values.
        Game.Restart("Main menu", "click Settings Button", "frames 1");
        Assert.False(Game.Find("sound on").activeSelf);
        Assert.True(Game.Find("sound off").activeSelf);
        Assert.False(Game.Find("music on").activeSelf);
        Assert.True(Game.Find("music off").activeSelf);
    }

    [Fact]
    public void M8_PressedButtonTurnsOrangeUntilRelease()
    {
        // The press is held until release, and the sprite must stay orange for that whole time.
        Game.Start("Main menu", "click Rules Button", "press Rules Link");
        SpriteRenderer sprite = Game.Get<SpriteRenderer>("Rules Link");
        Assert.Equal("layer_orange", sprite.sprite.name);
        Game.Run("release");
        Assert.Equal("layer_white", sprite.sprite.name);
    }

    [Fact]
    public void M9_OneMusicAndOneClickAudioSurviveSceneLoads()
    {
        Game.Start("Main menu", "frames 1");
        GameObject music = GameObject.Find("BackgroundMusic"), audio = GameObject.Find("Click Audio");
        Game.Run("click Settings Button", "click Back Button", "frames 1");
        // After a round trip through Settings and one frame, the first two objects are still the
        // only ones with their tags, so the reloaded menu's copies are gone.
        Assert.Equal(new[] { music }, GameObject.FindGameObjectsWithTag("Music"));
        Assert.Equal(new[] { audio }, GameObject.FindGameObjectsWithTag("Audio"));
    }

    [Fact]
    public void M10_MainMenuAppliesTheSavedMusicSetting()
    {
        Assert.Contains("Audio: Play (BackgroundMusic)", Game.Start("Main menu"));
        Assert.True(Game.Get<AudioSource>("BackgroundMusic").isPlaying);
        // The setting is written straight to the prefs file, which Restart keeps, so the new start
        // must stop the music.
        PlayerPrefs.SetString("MusicBackground", "no");
        Assert.Contains("Audio: Stop (BackgroundMusic)", Game.Restart("Main menu"));
        Assert.False(Game.Get<AudioSource>("BackgroundMusic").isPlaying);
    }
}
