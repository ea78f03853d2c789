/*
 * Checks the menu scene: first-launch progress kept in the PlayerPrefs file, an ad, music and the
 * moving background, locked level buttons, the sliding rule and level panels, and the buttons for
 * loading levels and quitting. Each test starts from Game.Launch with a fresh progress file.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void FirstLaunchSavesProgressOneAndLaterLaunchesKeepTheirs()
    {
        Game.Launch();
        Assert.Equal(1, PlayerPrefs.GetInt("Customs"));
        Assert.Equal(1, PlayerPrefs.GetInt("isSeted"));
        // Progress must reach the file itself, not just the in-memory values.
        Assert.Contains("Customs=1", File.ReadAllText(PlayerPrefs.FilePath));

        PlayerPrefs.SetInt("Customs", 7);
        PlayerPrefs.Save();
        // Setting FilePath, even to the same path, drops the cached values, so the next read and
        // the next start load from the saved file.
        PlayerPrefs.FilePath = PlayerPrefs.FilePath;
        Program.Start();
        Assert.Equal(7, PlayerPrefs.GetInt("Customs"));
    }

    [Fact]
    public void MenuStartShowsAnAdPlaysMusicAndFillsTheBackground()
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Game.Launch();
        // Lets the menu run its first frame, when the ad, the music and the first 30 snowflakes
        // and one shape appear.
        Game.Play("wait 0.02");
        Console.SetOut(console);
        Assert.Contains("ad is shown", output.ToString());
        AudioSource music = Game.Find("MenuGameManager").GetComponent<AudioSource>();
        Assert.True(music.isPlaying);
        Assert.Contains(music.clip, Game.Find("MenuGameManager").GetComponent<MenuGameManager>().BGM);
        Assert.Equal(30, Game.All<SnowMove>().Count);
        Assert.Single(Game.All<ObjectRandom>());
        // The objects of the first frame are kept so that later checks can tell new snow and
        // shapes from these and see that these are eventually removed.
        var first = Game.All<SnowMove>().Select(s => s.gameObject).Concat(Game.All<ObjectRandom>().Select(o => o.gameObject)).ToList();

        Game.Play("wait 5");
        Assert.InRange(Game.All<ObjectRandom>().Count, 2, 5);
        Assert.All(Game.All<ObjectRandom>(), o => Assert.InRange(o.transform.localScale.x, 0.5f, 2f));
        Assert.Contains(Game.All<SnowMove>(), s => !first.Contains(s.gameObject) && s.GetComponent<Rigidbody2D>().velocity.y < 0f);
        Assert.Contains(Engine.Objects, g => g.name == "SquareShadowLayer1(Clone)");
        Assert.Contains(Engine.Objects, g => g.name == "SquareShadowLayer2(Clone)");
        Assert.Contains(Engine.Objects, g => g.name == "SquareShadowLayer3(Clone)");
        Transform shadow = Game.Find("SquareShadowLayer3(Clone)").transform;
        float x = shadow.position.x;
        Game.Play("wait 0.5");
        // The third shadow layer keeps drifting right.
        Assert.True(shadow.position.x > x);

        Game.Play("wait 25");
        // After 30 s in all, none of the first frame's objects remain. Shadows stay left of x 3.9
        // and snow above y -6.1, a little beyond the visible range of x ±2.8125 and y ±5.
        Assert.DoesNotContain(Engine.Objects, first.Contains);
        Assert.All(Game.All<ShadowMove>(), s => Assert.True(s.transform.position.x < 3.9f));
        Assert.All(Game.All<SnowMove>(), s => Assert.True(s.transform.position.y > -6.1f));
    }

    [Fact]
    public void LevelsPastTheProgressAreLockedDimmedAndIgnoreClicks()
    {
        // With progress 3, levels 1 to 3 are open: their buttons are enabled and drawn at full
        // alpha. Levels 4 to 40 are disabled and dimmed to 0.25, except for the first child, which
        // always stays at full alpha.
        Game.Launch(3);
        Game.Play("click Level4");
        Assert.Equal(0, Game.Scene);
        for (int level = 1; level <= 40; level++)
        {
            GameObject button = Game.Find("Level" + level);
            float alpha = level <= 3 ? 1f : 0.25f;
            Assert.Equal(level <= 3, button.GetComponent<Button>().enabled);
            Assert.Equal(alpha, button.GetComponent<SpriteRenderer>().color.a);
            Assert.Equal(1f, button.transform.GetChild(0).GetComponent<SpriteRenderer>().color.a);
            Assert.Equal(alpha, button.transform.GetChild(1).GetComponent<SpriteRenderer>().color.a);
            Assert.Equal(alpha, button.transform.GetChild(2).GetComponent<SpriteRenderer>().color.a);
        }
        Game.Play("click Level3");
        Assert.Equal(3, Game.Scene);
    }

    [Fact]
    public void RuleButtonSlidesTheRulesInAndCloseSlidesThemBack()
    {
        Game.Launch();
        Vector2 away = Game.Find("Rule").transform.position;
        // The rule panel slides to the centre at half alpha and closing it brings it back to where
        // it began.
        Game.Play("click RuleButton", "wait 2");
        Assert.True(Vector2.Distance(Game.Find("Rule").transform.position, Vector2.zero) < 0.001f);
        Assert.Equal(0.5f, Game.Find("Rule").GetComponent<SpriteRenderer>().color.a);
        Game.Play("click CloseButton", "wait 2");
        Assert.True(Vector2.Distance(Game.Find("Rule").transform.position, away) < 0.001f);
    }

    [Fact]
    public void StartButtonSlidesTheLevelPanelInAndItsCloseButtonBack()
    {
        Game.Launch();
        Vector2 away = Game.Find("StartPanel").transform.position;
        Game.Play("click StartButton", "wait 2");
        Assert.True(Vector2.Distance(Game.Find("StartPanel").transform.position, new Vector2(0f, -0.25f)) < 0.001f);
        Assert.Equal(0.5f, Game.Find("StartPanel").GetComponent<SpriteRenderer>().color.a);
        Assert.Equal(0.5f, Game.Find("StartPanel").transform.GetChild(0).GetComponent<SpriteRenderer>().color.a);
        Game.Play("click StartPanelCloseButton", "wait 2");
        Assert.True(Vector2.Distance(Game.Find("StartPanel").transform.position, away) < 0.001f);
    }

    [Fact]
    public void EachLevelButtonLoadsItsLevel()
    {
        Game.Launch(40);
        for (int level = 1; level <= 40; level++)
        {
            // Restarts the menu before each click, because loading a level leaves the menu scene.
            Program.Start();
            Game.Play("click Level" + level);
            Assert.Equal(level, Game.Scene);
        }
    }

    [Fact]
    public void QuitButtonEndsTheGame()
    {
        Game.Launch();
        Game.Play("click QuitButton");
        Assert.True(Application.quitRequested);
    }
}
