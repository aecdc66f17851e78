/*
 * The round jobs G1 to G10 in the Ball scene that the host builds, and the rules they rest on:
 * the combo scoring, the kick branches and the clamps.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RoundTests
{
    /// <summary>
    /// Each property looks its object up again on every use, because each Round or Game.Start
    /// builds new scene objects.
    /// </summary>
    static GameObject ball => Game.Find("MainBall");
    static MainScriptBall script => Game.Get<MainScriptBall>("MainBall");
    static Rigidbody2D body => Game.Get<Rigidbody2D>("MainBall");
    static Camera camera => Camera.main;
    static Transform bar => Game.Find("Healts").transform;

    /// <summary>
    /// Starts the round with a click, then runs the commands; returns what they printed.
    /// </summary>
    static string Round(params string[] commands)
    {
        // One frame lets the scene start, then a press and release at 960, 540 begin the round.
        return Game.Start("Ball", new[] { "frames 1", "press 960 540", "release" }.Concat(commands).ToArray());
    }

    static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

    [Fact]
    public void G1_AClickStartsTheRoundOnce()
    {
        string printed = Round();
        Assert.Contains("Audio: PlayOneShot Start (StartGameManeger)", printed);
        Assert.Equal("", Game.Get<Text>("StartGameManeger").text);
        Assert.Equal(new Vector3(0, 0, -10), camera.transform.position);
        Assert.Equal(new Vector3(0, 0, 0), ball.transform.position);
        Assert.Equal(new Vector3(0, 5, 0), bar.position);
        Assert.Equal(new Vector3(0.14f, 0.12f, 0), bar.localScale);
        Assert.Equal(1.3f, body.gravityScale);
        Assert.Equal(0, script.Score);
        // The camera zooms out after the start: 6.1 right away, 8 after 18 frames and 8.4 after 60
        // more.
        Assert.Equal(6.1f, camera.orthographicSize, 3);
        Game.Run("frames 18");
        Assert.Equal(8, camera.orthographicSize);
        Game.Run("frames 60");
        Assert.Equal(8.4f, camera.orthographicSize, 3);
        // A later click plays no start sound, and the ball is not put back at 0.
        Assert.DoesNotContain("Start", Game.Run("press 960 540", "release"));
        Assert.NotEqual(0, ball.transform.position.y);
    }

    [Fact]
    public void G2_EachStartSpawnsFourHundredSpinningPickups()
    {
        Round("frames 2");
        // The counts 300 + 20 + 30 + 30 + 20 make the 400 pickups of one start.
        Assert.Equal(new[] { 300, 20, 30, 30, 20 }, new[] { "Circle", "Yellow", "RandomCircle", "Hp", "Green" }.Select(Count));
        foreach (GameObject pickup in Engine.Objects.Where(o => o.name.EndsWith("(Clone)") && o.GetComponent<Rotare>() != null))
        {
            // Greens spread over a wider square, and every pickup lies at or above y = 0.
            float range = pickup.tag == "Green" ? 200 : 150;
            Vector3 at = pickup.transform.position;
            Assert.True(at.x >= -range && at.x <= range && at.y >= 0 && at.y <= range, pickup.tag + " at " + at);
            Assert.Equal(2, pickup.transform.eulerAngles.z);
        }
    }

    [Fact]
    public void G3_HoldingAimsInSlowMotionAndReleaseLaunches()
    {
        // The platform hit allows aiming. The press is 200 pixels right of and 400 above the
        // starting click's point, and the launch velocity (10, 20) expected below is that offset
        // divided by 20.
        Round("frames 40", "hit Platform", "press 1160 940");
        LineRenderer line = Game.Get<LineRenderer>("Aim Line");
        Assert.Equal(0.5f, Time.timeScale);
        Assert.True(line.enabled);
        // The line runs from the ball to the mouse's world point.
        Assert.Equal(ball.transform.position, line.positions[0]);
        Assert.Equal((Vector2)camera.ScreenToWorldPoint(Input.mousePosition), (Vector2)line.positions[1]);
        // While aiming, the light's range is 16 and the camera's audio volume is 0.7. Release
        // restores 8 and 1.
        Assert.Equal(16, Game.Get<Light>("Light").range);
        Assert.Equal(0.7f, camera.GetComponent<AudioSource>().volume);
        Assert.Contains("PlayOneShot Up (MainBall)", Game.Run("release"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(new Vector2(10, 20), body.velocity);
        Assert.False(line.enabled);
        Assert.Equal(8, Game.Get<Light>("Light").range);
        Assert.Equal(1, camera.GetComponent<AudioSource>().volume);
        // With no new platform hit, a press neither slows time nor launches.
        Assert.DoesNotContain("Up", Game.Run("press 1160 940", "release"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void G4_HealthDrainsFasterWhileSlowedAndEndsTheRoundAtZero()
    {
        Round("frames 40");
        Image fill = Game.Get<Image>("Healts");
        Assert.True(script.Healts < 1);
        float before = fill.fillAmount;
        Game.Run("frames 10");
        // Ten normal frames drain 0.009, while ten frames held down drain 0.027, three times as
        // much.
        Assert.Equal(before - 0.009f, fill.fillAmount, 4);
        Game.Run("hit Platform", "press 960 540");
        before = fill.fillAmount;
        Game.Run("frames 10");
        Assert.Equal(before - 0.027f, fill.fillAmount, 4);
        Game.Run("release", "hit Hp", "hit Yellow");
        // 0.0009 is one normal frame's drain from a full bar.
        Assert.Equal(1 - 0.0009f, script.Healts, 4);
        // Health is set just above zero so that a few frames empty the bar and end the round.
        script.Healts = 0.001f;
        Assert.Contains("Log: КОнец чушка", Game.Run("frames 3"));
        Assert.False(ball.activeSelf);
        Assert.Equal(0, fill.fillAmount);
    }

    [Fact]
    public void G5_EachTargetDoesWhatItsHandlerSays()
    {
        Round("frames 130");
        float size = camera.orthographicSize;
        int circles = Count("Circle");
        Game.Run("hit Circle");
        Assert.Equal(size + 0.85f - 0.04f, camera.orthographicSize, 3);
        // The expected scores add 100 for a Circle, 1000 for Yellow, 100 for Hp (which also
        // refills health) and 300 for a RandomCircle.
        Assert.Equal(100, script.Score);
        Assert.Equal(circles - 1, Count("Circle"));
        Assert.True(script.Click);
        Game.Run("hit Yellow");
        Assert.Equal(1100, script.Score);
        script.Healts = 0.5f;
        Game.Run("hit Hp");
        Assert.Equal(1, script.Healts, 2);
        Assert.Equal(1200, script.Score);
        Game.Run("hit RandomCircle");
        Assert.Equal(1500, script.Score);
        // Click is cleared first so that the Platform hit is seen to set it again.
        script.Click = false;
        Game.Run("hit Platform");
        Assert.True(script.Click);
        Assert.Contains("Log: ", Game.Run("hit RedPlatform"));
        Assert.False(ball.activeSelf);
        // RedPlatform ended that round, so a new start is needed to test Green, which also ends
        // the round and clears Startgame.
        Round("frames 40");
        int greens = Count("Green");
        Assert.Contains("Log: ", Game.Run("hit Green"));
        Assert.False(ball.activeSelf);
        Assert.False(Game.Get<StartGame>("StartGameManeger").Startgame);
        Assert.Equal(greens - 1, Count("Green"));
    }

    [Fact]
    public void CirclesScoreACombo()
    {
        Round("frames 130");
        int[] scores = new int[6];
        for (int i = 0; i < 6; i++)
        {
            // Hits 29 frames apart keep the combo: the gains of 100, 200, 300, 400, 500 and 500
            // show the multiplier capping at x5.
            Game.Run("hit Circle", "frames 29");
            scores[i] = script.Score;
        }
        Assert.Equal(new[] { 100, 300, 600, 1000, 1500, 2000 }, scores);
        Assert.Equal("x5", Game.Get<Text>("Cof").text);
        // After a 60-frame gap a Circle adds 200, and after a 130-frame gap only 100, with the
        // multiplier back at x1.
        Game.Run("frames 60", "hit Circle");
        Assert.Equal(2200, script.Score);
        Game.Run("frames 130", "hit Circle");
        Assert.Equal(2300, script.Score);
        Assert.Equal("x1", Game.Get<Text>("Cof").text);
    }

    /// <summary>
    /// The ball sits at x 0.5 with velocity (4, 10). Low, at y -200, the expected velocity is 4
    /// times 0.5 and 10 times 1.7. High, at 300, it is 4 times 0.7 and 10 times -0.5.
    /// </summary>
    [Theory]
    [InlineData("Circle", -200, 2, 17)]
    [InlineData("Circle", 300, 2.8f, -5)]
    [InlineData("Hp", 300, 2.8f, -5)]
    [InlineData("Hp", -200, 2, 17)]
    [InlineData("Yellow", 300, 2.8f, -5)]
    public void TargetsKickTheBallByWhereItHits(string tag, float y, float kickedX, float kickedY)
    {
        Round("frames 40");
        ball.transform.position = new Vector3(0.5f, y, 0);
        // Gravity is off so that only the kick changes the velocity.
        body.gravityScale = 0;
        body.velocity = new Vector2(4, 10);
        Game.Run("hit " + tag);
        Assert.Equal(kickedX, body.velocity.x, 3);
        Assert.Equal(kickedY, body.velocity.y, 3);
    }

    [Fact]
    public void RandomCirclesKickByAFactorFromMinusTwoToThreePointNine()
    {
        Round("frames 40");
        body.gravityScale = 0;
        for (int i = 0; i < 20; i++)
        {
            body.velocity = new Vector2(0, 10);
            Game.Run("hit RandomCircle");
            // 10 times a factor from -2 to 3.9 gives a range of -20 to 39.
            Assert.InRange(body.velocity.y, -20, 39);
        }
    }

    [Fact]
    public void G6_TheHitPopupShowsGrowsAndClears()
    {
        Round("frames 40");
        Vector3 at = camera.transform.position;
        Game.Run("hit Yellow");
        Transform popup = Game.Find("TextCrit").transform;
        Assert.Equal("1000", Game.Get<Text>("TextCrit").text);
        // The popup appears 1.5 below the camera's position at the hit, shows the points won, and
        // keeps them past 36 frames but not past 44.
        Assert.Equal(at - new Vector3(0, 1.5f, 0), popup.position);
        Assert.Equal(0.017f, popup.localScale.x, 4);
        Game.Run("frames 36");
        Assert.Equal("1000", Game.Get<Text>("TextCrit").text);
        Game.Run("frames 8");
        Assert.Equal("", Game.Get<Text>("TextCrit").text);
    }

    [Fact]
    public void G7_GameOverShowsTheHighScoreAndAClickRestarts()
    {
        Round("frames 40", "hit Yellow");
        string printed = Game.Run("hit RedPlatform", "frames 1");
        Assert.Contains("PlayOneShot Dead (MainBall)", printed);
        // The end log comes directly before StartGameManeger's game-over sound.
        Assert.Contains("Log: КОнец чушка\nAudio: PlayOneShot Dead (StartGameManeger)", printed);
        Assert.False(ball.activeSelf);
        Text restart = Game.Get<Text>("StartGameManeger");
        Assert.Equal("Click anywhere to restart game", restart.text);
        Assert.Equal(camera.transform.position.y - 7, restart.transform.position.y);
        Game.Run("frames 20");
        Transform high = Game.Find("HightScore").transform;
        Assert.Equal("HightScore: 1000", Game.Get<Text>("HightScore").text);
        // After 20 frames the high score shows the 1000 won and has grown to a scale of 0.15.
        Assert.Equal(0.15f, high.localScale.x);
        int circles = Count("Circle");
        Game.Run("press 960 540", "release");
        Assert.True(ball.activeSelf);
        Assert.Equal(0, script.Score);
        // A restart adds 300 new Circles to those still left and resets the score to 0.
        Assert.Equal(circles + 300, Count("Circle"));
        Game.Run("frames 40", "hit RedPlatform", "frames 2");
        // The second round scores 0, so the high score stays at 1000.
        Assert.Equal("HightScore: 1000", Game.Get<Text>("HightScore").text);
    }

    [Fact]
    public void G8_TheCameraFollowsAndZoomsWithHeight()
    {
        // A press at 960, 1080 after a platform hit launches the ball upwards, and 60 frames later
        // it is above 10.
        Round("frames 40", "hit Platform", "press 960 1080", "release", "frames 60");
        Assert.True(ball.transform.position.y > 10);
        Assert.Equal(new Vector3(ball.transform.position.x, ball.transform.position.y, -10), camera.transform.position);
        float size = camera.orthographicSize, scale = bar.localScale.x, height = bar.position.y;
        Game.Run("frames 5");
        // While the ball is high, five frames add 0.25 to the camera size, 0.003 to the bar scale
        // and 0.125 to the bar height, which is 0.05, 0.0006 and 0.025 per frame.
        Assert.Equal(size + 0.25f, camera.orthographicSize, 3);
        Assert.Equal(scale + 0.003f, bar.localScale.x, 4);
        Assert.Equal(height + 0.125f, bar.position.y, 3);
        Game.Run("frames 400");
        Assert.True(ball.transform.position.y < 10);
        // Once the ball is back below 10, the zoom settles at 8.4 and the bar scale at (0.17,
        // 0.15), larger than its (0.14, 0.12) at the start, while the bar sits lower than before.
        Assert.Equal(8.4f, camera.orthographicSize, 3);
        Assert.Equal(new Vector3(0.17f, 0.15f, 0), bar.localScale);
        Assert.True(bar.position.y < height);
    }

    [Fact]
    public void G9_EscapeReturnsToTheMenuWithItsMusic()
    {
        Game.Start("Main menu", "click Play Button");
        // With the saved setting on, Escape plays the menu music just before the menu loads. With
        // it off, Escape stops the music instead.
        Assert.Contains("Audio: Play (BackgroundMusic)\nScene: Main menu", Game.Run("key Escape"));
        PlayerPrefs.SetString("MusicBackground", "no");
        Game.Run("click Play Button");
        Assert.Contains("Audio: Stop (BackgroundMusic)\nScene: Main menu", Game.Run("key Escape"));
    }

    [Fact]
    public void G10_TheHintBlinksUntilTheRoundStarts()
    {
        // The hint is on at frame 41, off at 42 and through 62, and on again at 63.
        Game.Start("Ball", "frames 41");
        SpriteRenderer hint = Game.Get<SpriteRenderer>("Hint");
        Assert.True(hint.enabled);
        Game.Run("frames 1");
        Assert.False(hint.enabled);
        Game.Run("frames 20");
        Assert.False(hint.enabled);
        Game.Run("frames 1");
        Assert.True(hint.enabled);
        Game.Run("press 960 540", "release");
        // Starting the round removes the hint from the scene altogether.
        Assert.DoesNotContain(hint.gameObject, Engine.Objects);
    }
}
