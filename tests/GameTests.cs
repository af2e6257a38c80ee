using System;
using System.IO;
using UnityEngine;
using Xunit;

// Tests of the game, run through the start's scenes and the engine stand-in's frame loop.
public class GameTests
{
    /// <summary>
    /// Collects every console line, including the stubs' sound, banner and leaderboard prints, for
    /// the assertions on output.
    /// </summary>
    readonly StringWriter output = new();

    public GameTests()
    {
        Console.SetOut(output);
        PlayerPrefs.DeleteAll();
        Input.acceleration = Vector3.zero;
        Input.axes.Clear();
    }

    static Transform Player => GameObject.Find("Player").transform;
    static string Drawn => string.Join(", ", GUI.drawn);
    static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    static void Run(int frames)
    {
        while (frames-- > 0) Engine.Frame();
    }

    static void Tap(float x, float y)
    {
        Input.tap = new Vector2(x, y);
        Run(1);
    }

    // Scene1 with no treats, so that no flight meets one by chance.
    static void Scene1()
    {
        Scenes.Load("Scene1");
        Get<SpawnAboveMe>("Player").minCount = 0;
    }

    // Drops the player from y to the ground and on to the game-over panel.
    static void Fall(float y)
    {
        Player.position = new Vector3(0, y, 0);
        // 150 frames are 3 s of game time at 0.02 s a frame, enough to land and reach the panel.
        Run(150);
    }

    static GameObject TreatAtThePlayer()
    {
        var treat = GameObject.FindGameObjectsWithTag("CAB")[0];
        treat.transform.position = Player.position;
        return treat;
    }

    [Fact]
    public void SplashGivesWayToScene1_ThenTheStartButtonLiftsThePlayer()
    {
        Scenes.Load("Splash");
        // The splash is still up after 25 frames and gone by 30, so the switch comes 0.5 to 0.6 s
        // after loading.
        Run(25);
        Assert.Equal("Splash", Application.loadedLevelName);
        Assert.Contains("Texture splash", GUI.drawn);
        Run(5);
        Assert.Equal("Scene1", Application.loadedLevelName);
        Assert.DoesNotContain("Button Jump", GUI.drawn);
        Scenes.PressStart();
        // PressStart sends Activate directly, so the upward speed of 16 is there before any frame
        // runs.
        Assert.Equal(16, Player.rigidbody2D.velocity.y, 3);
        Run(60);
        Assert.True(Player.position.y > 5);
        Assert.Contains($"Label {(int)Player.position.y} m", GUI.drawn);
        Assert.Contains("Button Jump", GUI.drawn);
        var speed = Player.rigidbody2D.velocity.y;
        // The tap at (190, 800) lies in the Jump button. Two frames of gravity remove 2 × 9.81 ×
        // 0.02 = 0.39, so the jump must add more than 19.39.
        Tap(190, 800);
        Run(1);
        Assert.True(Player.rigidbody2D.velocity.y > speed + 19);
        Assert.DoesNotContain("Button Jump", GUI.drawn);
    }

    [Fact]
    public void BackgroundTakesTheTextureAndColourOfOneIndex()
    {
        Scene1();
        Run(1);
        var bg = Get<AssignBg>("Background");
        Assert.Same(bg.bg[bg.matnum], bg.renderer.material.mainTexture);
        Assert.Equal(bg.ranga[bg.matnum], Camera.main.backgroundColor);
    }

    [Fact]
    public void TiltAndKeysPushThePlayerAtMostMaxSpeedWithinTheFrame()
    {
        Scene1();
        Input.acceleration = new Vector3(1, 0, 0);
        Run(100);
        // At a tilt of 1 the x speed settles at exactly 5, and 100 frames (2 s) bring the player
        // to x 9.
        Assert.Equal(5, Player.rigidbody2D.velocity.x);
        Assert.Equal(9, Player.position.x);
        Input.acceleration = Vector3.zero;
        Input.axes["Horizontal"] = -1;
        // The same cap holds for the keyboard axis: 200 frames carry the player from 9 to -9.
        Run(200);
        Assert.Equal(-5, Player.rigidbody2D.velocity.x);
        Assert.Equal(-9, Player.position.x);
    }

    [Fact]
    public void AfterTheFirstJumpAJumpWaitsUntilThePlayerIsBelowZero()
    {
        Scene1();
        Run(1);
        var control = Get<PlayerControl>("Player");
        Input.buttons.Add("Jump");
        Run(22);
        Assert.True(Player.position.y > 0);
        // A jump pressed while above 0 stays pending in control.jump; the loop waits up to 300
        // frames for it to fire.
        Input.buttons.Add("Jump");
        Run(1);
        Assert.True(control.jump);
        for (int i = 0; i < 300 && control.jump; i++) Run(1);
        Assert.False(control.jump);
        Assert.True(Player.position.y < 0.5f && Player.rigidbody2D.velocity.y > 0);
    }

    [Fact]
    public void ATreatPushesUpGrowsThePlayerToAtMost201AndGoes()
    {
        Scenes.Load("Scene1");
        Run(1);
        // Starting just under the cap, so the second treat shows whether growth stops at 2.01.
        Player.localScale = new Vector3(1.99f, 1.99f, 1.99f);
        var treat = TreatAtThePlayer();
        Run(1);
        Assert.Contains("sound sugar", output.ToString());
        Assert.Equal(13.33f, Player.rigidbody2D.velocity.y, 2);
        Assert.DoesNotContain(treat, Engine.scene);
        TreatAtThePlayer();
        Run(1);
        Assert.Equal(2.01f, Player.localScale.x, 4);
    }

    [Fact]
    public void SpawningAddsOneTreatAFrameAboveUpToTheLastBandsCount()
    {
        Scenes.Load("Scene1");
        // At y 3100 the player is far above fifthLimit (400), so the last band's rule applies.
        Player.position = new Vector3(0, 3100, 0);
        Run(3);
        // One treat appears per frame: 3 after 3 frames, and the count then stops at 6.
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("CAB").Length);
        Run(5);
        Assert.Equal(6, Get<SpawnAboveMe>("Player").minCount);
        var treats = GameObject.FindGameObjectsWithTag("CAB");
        Assert.Equal(6, treats.Length);
        Assert.All(treats, t => Assert.True(Math.Abs(t.transform.position.x) <= 8 && t.transform.position.y > Player.position.y));
    }

    [Fact]
    public void MenuDrawsThePeakSavesTheBestAndSnapsGoDown()
    {
        Scene1();
        var ground = GameObject.Find("Ground").transform;
        // A peak of 5.7 shows as 5 m and is saved as 5; dropping back to 2 keeps the peak.
        Player.position = new Vector3(0, 5.7f, 0);
        Run(1);
        Player.position = new Vector3(0, 2, 0);
        Run(1);
        Assert.Contains("Label 5 m", GUI.drawn);
        Assert.Equal(5, PlayerPrefs.GetInt("HighScore"));
        Assert.Equal(-4, ground.position.y);
        // At y 40 the ground jumps to -10, the tohIdhar value that Scenes sets.
        Player.position = new Vector3(0, 40, 0);
        Run(1);
        Assert.Equal(-10, ground.position.y);
    }

    [Fact]
    public void GroundEndsTheRunOnlyOnceAboveBreakHeight()
    {
        Scene1();
        Run(1);
        Scenes.PressStart();
        // Landing from a normal jump leaves the player at -4 with no game over; only the fall from
        // 20.5 ends the run.
        Run(200);
        Assert.Equal(-4, Player.position.y);
        Assert.False(Get<PlayerControl>("Player").gameover);
        Fall(20.5f);
        Assert.Contains("Button Your Score:, Button 20 m, Button Highest:, Button 20 m, Button Retry, Button Leaderboard, Button Achievements", Drawn);
    }

    [Fact]
    public void RetryRemovesTheBannerAndStartsAFreshRunWithTheBestKept()
    {
        Scene1();
        Run(1);
        Assert.True(AdMobAndroid.shown);
        Fall(20.5f);
        // (240, 750) lies in the Retry button; the leaderboard button is at (340, 750) and
        // achievements at (140, 750) below.
        Tap(240, 750);
        Assert.False(AdMobAndroid.shown);
        Assert.Equal("Scene2", Application.loadedLevelName);
        // The fresh Scene2 spawns treats again, so they are turned off before the next fall.
        Get<SpawnAboveMe>("Player").minCount = 0;
        Run(1);
        Assert.True(AdMobAndroid.shown);
        Fall(15.5f);
        Assert.Contains("Button Your Score:, Button 15 m, Button Highest:, Button 20 m", Drawn);
    }

    [Fact]
    public void LeaderboardSignsInThenSubmitsThisRunsBest()
    {
        PlayerPrefs.SetInt("HighScore", 10);
        Scene1();
        Fall(20.5f);
        Tap(340, 750);
        // The first tap prints False and an empty board. The second prints True and submits 20,
        // this run's best, not the saved 10.
        Tap(340, 750);
        Assert.Contains("False\nleaderboard: \nTrue\nleaderboard: LEADERBOARD_ID 20\n", output.ToString());
    }

    [Fact]
    public void AchievementsShowWithoutARetry()
    {
        Scene1();
        Fall(20.5f);
        Tap(140, 750);
        Assert.Contains("achievements: none unlocked", output.ToString());
        Assert.Equal("Scene1", Application.loadedLevelName);
    }

    [Fact]
    public void EscapeQuits()
    {
        Scene1();
        Input.keys.Add(KeyCode.Escape);
        Run(1);
        Assert.True(Engine.quit);
        // Engine.quit is static, so it is reset to keep later tests running normally.
        Engine.quit = false;
    }

    [Fact]
    public void WhatFallsBelowTheCameraGoesAndASkyRearmsTheTracker()
    {
        Scenes.Load("Scene1");
        Run(1);
        var tracker = Get<SkyTracker>("Player");
        Assert.Equal(3, tracker.skies.Length);
        // The tracker is disarmed, then one sky and one treat are moved below the camera. After
        // two frames the sky is gone (3 to 2), the tracker is armed again and the treat is
        // destroyed.
        tracker.onlyOnce = false;
        tracker.skies[0].transform.position = new Vector3(0, -20, 0);
        var treat = GameObject.FindGameObjectsWithTag("CAB")[0];
        treat.transform.position = new Vector3(0, -20, 0);
        Run(2);
        Assert.Equal(2, tracker.skies.Length);
        Assert.True(tracker.onlyOnce);
        Assert.DoesNotContain(treat, Engine.scene);
    }

    [Fact]
    public void DecorationsFollowSpinAndIgnoreLayers()
    {
        Scenes.Load("Scene1");
        Run(1);
        var cloud = GameObject.Find("Cloud").transform;
        // The first Cloud has offset 0; from -12.99 one frame wraps it to x 13, and its y is the
        // player's y plus sin of the time.
        cloud.position = new Vector3(-12.99f, 0, 0);
        var treat = GameObject.FindGameObjectsWithTag("CAB")[0].transform;
        var turned = treat.rotation;
        Run(1);
        Assert.Equal(13, cloud.position.x);
        Assert.Equal(Player.position.y + Mathf.Sin(Time.time), cloud.position.y, 4);
        Assert.NotEqual(turned, treat.rotation);
        Assert.True(Physics2D.GetIgnoreLayerCollision(9, 8));
    }

    [Fact]
    public void RotationDetectLogsFramesTurnedPast350Degrees()
    {
        Scene1();
        // A z turn of 355 passes 350, so each of the two frames logs a count; at 45 nothing more
        // is logged.
        Player.rotation = Quaternion.Euler(0, 0, 355);
        Run(2);
        Assert.Contains("yes: 1\nyes: 2\n", output.ToString());
        Player.rotation = Quaternion.Euler(0, 0, 45);
        Run(1);
        Assert.DoesNotContain("yes: 3", output.ToString());
    }
}
