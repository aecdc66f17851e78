/*
 * The SampleScene jobs: S1, the prototype ball (NewBehaviourScript), and S2, the music player
 * (Music), in the scene that the host builds.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SampleSceneTests
{
    [Fact]
    public void S1_PrototypeBallSlowsDrainsAndIsPushed()
    {
        Game.Start("SampleScene", "frames 60");
        Image bar = Game.Get<Image>("Healts");
        Rigidbody2D body = Game.Get<Rigidbody2D>("Ball");
        // Sixty frames take the bar to 0.9, so a full-speed frame drains 0.1 / 60.
        Assert.Equal(0.9f, bar.fillAmount, 3);
        Game.Run("press 1160 940", "frames 9");
        Assert.Equal(0.3f, Time.timeScale);
        // The press frame drains at the full 0.1 / 60, and the nine slowed frames drain at 0.3 of
        // that.
        Assert.Equal(0.9f - 0.1f * (1 + 9 * 0.3f) / 60, bar.fillAmount, 4);
        Assert.Contains("Log: Syka 0", Game.Run("release"));
        Assert.Equal(1, Time.timeScale);
        // (2, 6) is the press's offset of 200 and 400 pixels from 960, 540, divided by 100.
        Assert.Equal(new Vector2(2, 6), body.velocity);
        Game.Run("press 960 540");
        Assert.Equal(1, Time.timeScale);
        // Without a platform hit, the next press neither slows time nor pushes the ball.
        Assert.DoesNotContain("Syka", Game.Run("release"));
        Game.Find("Ball").transform.eulerAngles = new Vector3(0, 0, 90);
        Game.Run("hit Circle");
        Assert.Null(GameObject.Find("Circle"));
        // With the ball turned to 90 degrees, the Circle hit leaves x at 2 and raises y from 6 to
        // 7.5, which is 1.25 times.
        Assert.Equal(2, body.velocity.x, 4);
        Assert.Equal(7.5f, body.velocity.y, 4);
        Assert.Contains("Log: Syka 0", Game.Run("hit Platform", "press 960 540", "release"));
    }

    [Fact]
    public void S2_MusicPlayerPausesAndContinues()
    {
        Assert.Contains("Audio: Play (Music Player)\nLog: started", Game.Start("SampleScene", "frames 30"));
        AudioSource audio = Game.Get<AudioSource>("Music Player");
        string printed = Game.Run("gui Pause");
        Assert.Contains("Audio: Pause (Music Player)", printed);
        // The play time logged after 30 frames is 0.5, so one frame counts as 1/60 of a second
        // here.
        float time = float.Parse(printed.Split("Log: Pause: ")[1], CultureInfo.InvariantCulture);
        Assert.Equal(0.5f, time, 3);
        Game.Run("frames 30");
        Assert.False(audio.isPlaying);
        // While paused, 30 more frames leave the play time unchanged.
        Assert.Equal(time, audio.time);
        Assert.Contains("Audio: UnPause (Music Player)", Game.Run("gui Continue", "frames 29"));
        Assert.True(audio.isPlaying);
        Assert.Equal(time + 0.5f, audio.time, 3);
    }
}
