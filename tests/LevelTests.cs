/*
 * Drives level scenes through the host's text commands and checks the rules of play: start-up
 * music and background, holding and releasing a shot, the collision counter, failures, the goal,
 * saved progress and the back button. Most tests launch with saved progress, click a level's menu
 * button and then find objects by name through Game.Find, which throws if no object has that name.
 * Pointer commands are in screen pixels, which the Camera stub maps to world points. With the
 * camera at the origin, pressing 540 288 gives (0, -3.5), where the ball waits.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// The collision counter's label, read as text such as "3".
    /// </summary>
    static string Count => Game.Find("Number").GetComponent<Text>().text;

    static GameManager Manager => Game.Find("GameManager").GetComponent<GameManager>();

    /// <summary>
    /// A default progress of 40 makes sure the level's button is enabled, since buttons past the
    /// saved progress ignore clicks. The short wait after the click lets the loaded scene run its
    /// first frame.
    /// </summary>
    static void OpenLevel(int level, int progress = 40)
    {
        Game.Launch(progress);
        Game.Play("click Level" + level, "wait 0.02");
    }

    /// <summary>
    /// The background is chosen at random, so the level is reopened up to 200 times until all three
    /// kinds have appeared. Each start must show exactly one kind.
    /// </summary>
    [Fact]
    public void LevelStartPlaysMusicAndOneOfThreeBackgrounds()
    {
        Game.Launch(1);
        var seen = new HashSet<int>();
        for (int tries = 0; tries < 200 && seen.Count < 3; tries++)
        {
            Game.Play("click Level1", "wait 0.02");
            AudioSource music = Game.Find("GameManager").GetComponent<AudioSource>();
            Assert.True(music.isPlaying);
            Assert.Contains(music.clip, Manager.BGM);
            bool squares = Engine.Objects.Any(g => g.name == "ShadowSquarePrimary(Clone)");
            int shapes = Game.All<ObjectRandom>().Count, snow = Game.All<SnowMove>().Count;
            Assert.Equal(1, (squares ? 1 : 0) + (shapes > 0 ? 1 : 0) + (snow > 0 ? 1 : 0));
            // The square background is checked in depth only the first time it appears: after 5 s
            // its fourth child is inactive and a shadow layer has been cloned.
            if (squares && seen.Add(1))
            {
                GameObject square = Game.Find("ShadowSquarePrimary(Clone)");
                Game.Play("wait 5");
                Assert.False(square.transform.GetChild(3).gameObject.activeInHierarchy);
                Assert.Contains(Engine.Objects, g => g.name == "SquareShadowLayer1(Clone)");
            }
            if (shapes == 1)
            {
                seen.Add(2);
            }
            if (snow == 30)
            {
                seen.Add(3);
            }
            Game.Play("click BackButton");
        }
        Assert.Equal(3, seen.Count);
    }

    [Fact]
    public void CounterShowsCollisionsLeftAndFollowsBelowTheBall()
    {
        OpenLevel(1);
        Assert.Equal("3", Count);
        // Dragging to 300 200 maps to about (-1.25, -3.96), which puts the ball somewhere other
        // than its start, so the counter's offset is checked at a new spot.
        Game.Play("press 540 288", "drag 300 200", "wait 3");
        Vector2 ball = Game.Find("Ball").transform.position;
        Assert.True(Vector2.Distance(Game.Find("CollideNumber").transform.position, ball + new Vector2(0f, -0.625f)) < 0.01f);
    }

    [Fact]
    public void DragHoldsTheBallAtTheLineAndReleaseShootsItTowardThePointerOnce()
    {
        OpenLevel(1);
        // 700 1440 maps to (0.8333, 2.5). The ball follows x but is held at the line y = -3 and
        // does not move until release.
        Game.Play("press 540 288", "drag 700 1440", "wait 1");
        Transform ball = Game.Find("Ball").transform;
        Assert.True(Math.Abs(ball.position.y + 3f) < 0.01f && ball.position.y <= -3f);
        Assert.True(Math.Abs(ball.position.x - 0.8333f) < 0.01f);
        Assert.Equal(Vector2.zero, Shots.Velocity);

        Vector2 from = ball.position;
        Game.Play("release");
        // The release speed is the pointer minus the held ball, times 100/60. From (0.8333, -3)
        // this gives (0, 5.5) times 100/60, about (0, 9.17).
        Vector2 expected = (new Vector2(0.8333f, 2.5f) - from) * 100f / 60f;
        Assert.True(Vector2.Distance(Shots.Velocity, expected) < 0.001f);
        Assert.True(Game.Find("Ball").GetComponent<BallCollideEvent>().isShooted);

        // A second press and drag after the shot must leave the velocity unchanged, so a ball can
        // be shot only once.
        Game.Play("press 540 288", "drag 540 100", "wait 1", "release");
        Assert.True(Vector2.Distance(Shots.Velocity, expected) < 0.001f);
    }

    [Fact]
    public void EachHitCountsDownAndTheHitAfterTheLastRespawnsTheBall()
    {
        OpenLevel(1);
        // 540 960 maps to (0, 0), so with the ball held at y -3 the expected shot is (0, 3) times
        // 100/60 = (0, 5).
        Shots.Shoot(540, 960);
        Vector2 velocity = Shots.Velocity;
        Game.Play("hit Obstacle1");
        Assert.Equal("2", Count);
        AudioSource sound = Game.Find("CollidedAudio(Clone)").GetComponent<AudioSource>();
        Assert.True(sound.isPlaying);
        Assert.Equal(1f, sound.volume);
        Assert.Contains(Engine.Objects, g => g.name == "CollideParticalParent(Clone)");
        Vector2 kick = Game.Find("Main Camera").GetComponent<Rigidbody2D>().velocity;
        Assert.True(Vector2.Distance(kick, velocity) < 0.2f);

        // Three allowed hits take the counter from 3 to 0. The next hit then replaces the ball
        // with a fresh one at its start.
        Game.Play("hit Breakable", "hit Obstacle1");
        Assert.Equal("0", Count);
        Assert.Contains(Engine.Objects, g => g.tag == "Brust");
        GameObject shot = Game.Find("Ball");
        Game.Play("hit Obstacle1");
        Assert.Equal("3", Count);
        Assert.DoesNotContain(shot, Engine.Objects);
        Assert.False(Game.Find("Ball").GetComponent<BallCollideEvent>().isShooted);
        Assert.Equal(new Vector2(0f, -3.5f), (Vector2)Game.Find("Ball").transform.position);
        Assert.Contains(Engine.Objects, g => g.name == "CurrentObject");
        Assert.DoesNotContain(Engine.Objects, g => g.tag == "Brust");
        Assert.True(Game.Find("SplinteringLowAudio(Clone)").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void EveryFifthFailureAllowsOneMoreCollision()
    {
        OpenLevel(1);
        for (int failure = 1; failure <= 5; failure++)
        {
            Shots.Shoot(540, 960);
            // Four hits are one more than the three allowed, so each loop ends in a failure. The
            // fifth failure raises the allowance to 4.
            Game.Play("hit Obstacle1", "hit Obstacle1", "hit Obstacle1", "hit Obstacle1", "wait 0.02");
            Assert.Equal(failure < 5 ? "3" : "4", Count);
        }
    }

    [Fact]
    public void SlowHitsSoundSofterBelowTrimData()
    {
        OpenLevel(1);
        // 540 672 maps to y -1.5, which gives a shot of (0, 1.5) times 100/60 = (0, 2.5). The
        // expected volume is then 2.5 / 5 = 0.5.
        Shots.Shoot(540, 672);
        float speed = Shots.Velocity.magnitude;
        Game.Play("hit Obstacle1");
        Assert.Equal(speed / 5f, Game.Find("CollidedAudio(Clone)").GetComponent<AudioSource>().volume, 4);
    }

    [Fact]
    public void BallInTheGoalShrinksFinishesAndLoadsTheNextLevel()
    {
        // A saved progress of 1 makes level 1 the furthest level reached, so finishing it must
        // raise the saved progress to 2 and unlock Level2.
        OpenLevel(1, 1);
        Shots.Shoot(540, 960);
        Game.Play("wait 1.3");
        Assert.Equal(1f, Shots.Velocity.magnitude, 3);
        Assert.True(Game.Find("Ball").transform.localScale.x < 0.5f);
        // Runs frame by frame until the ball is gone, stopping after 60 frames.
        for (int frames = 0; frames < 60 && GameObject.Find("Ball") != null; frames++)
        {
            Game.Play("wait 0.02");
        }
        Assert.DoesNotContain(Engine.Objects, g => g.name == "Ball" || g.name == "CollideNumber");
        // The next scene is not loaded 2.45 s after the ball goes, but it is loaded 0.1 s later.
        Game.Play("wait 2.45");
        Assert.Equal(1, Game.Scene);
        Game.Play("wait 0.1");
        Assert.Equal(2, Game.Scene);
        Assert.Equal(2, PlayerPrefs.GetInt("Customs"));
        Game.Play("click BackButton", "wait 0.02");
        Assert.True(Game.Find("Level2").GetComponent<Button>().enabled);
    }

    /// <summary>
    /// Level 2 with progress 5 goes on to scene 3, keeps 5 and shows no ad. Level 20 returns to the
    /// menu (scene 0), saves 21 and shows an ad.
    /// </summary>
    [Theory]
    [InlineData(2, 5, 3, 5, false)]
    [InlineData(20, 20, 0, 21, true)]
    public void FinishingKeepsTheHigherProgressReturnsAfterLevelTwentyAndShowsAdsFromLevelThree(int level, int progress, int next, int saved, bool ad)
    {
        OpenLevel(level, progress);
        // The Advertisement stub only writes a line to the console, so the console output is
        // captured to see whether an ad was shown.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Shots.Shoot(540, 960);
        Game.Play("wait 5");
        Console.SetOut(console);
        Assert.Equal(next, Game.Scene);
        Assert.Equal(saved, PlayerPrefs.GetInt("Customs"));
        Assert.Equal(ad, output.ToString().Contains("ad is shown"));
    }

    [Fact]
    public void BackButtonReturnsToTheMenu()
    {
        OpenLevel(4);
        Game.Play("click BackButton");
        Assert.Equal(0, Game.Scene);
    }
}
