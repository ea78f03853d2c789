/*
 * Opens level 1 and watches its obstacles and effects over time. It covers force fields, a
 * breakable piece, moving, turning and scaling shapes, drifting colours, hit splinters, the flying
 * level number, dotted lines and sounds that remove themselves. The helpers read an object's
 * position, scale or colour by name and throw if the object is gone. Watch records one reading
 * after each step, so tests can look for exact positions, the smallest and largest values or the
 * order of events.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ObstacleTests
{
    /// <summary>
    /// Progress 1 is enough, because level 1 is always open.
    /// </summary>
    static void OpenLevel()
    {
        Game.Launch(1);
        Game.Play("click Level1", "wait 0.02");
    }

    static Vector2 Position(string name) => Game.Find(name).transform.position;

    static Vector2 Scale(string name) => Game.Find(name).transform.localScale;

    static Color Colour(string name) => Game.Find(name).GetComponent<SpriteRenderer>().color;

    // Runs frame by frame for up to SECONDS, keeping what each frame shows.
    static List<T> Watch<T>(float seconds, System.Func<T> look)
    {
        var seen = new List<T>();
        // Runs 60 steps per second asked for, each a "wait 0.02", so 3 seconds means 180 steps.
        for (int frame = 0; frame < seconds * 60; frame++)
        {
            Game.Play("wait 0.02");
            seen.Add(look());
        }
        return seen;
    }

    [Fact]
    public void ForceFieldsPullTheBallInAndPushItAway()
    {
        OpenLevel();
        // 156 768 maps to about (-2, -1), a shot up and to the left, which must end up pulled up
        // and further left. The shot to 924 768, at about (2, -1), is pushed back down.
        Shots.Shoot(156, 768);
        Game.Play("wait 1");
        Assert.True(Shots.Velocity.y > 3.5f);
        Assert.True(Position("Ball").x < -1.9f);

        OpenLevel();
        Shots.Shoot(924, 768);
        Game.Play("wait 1");
        Assert.True(Shots.Velocity.y < 0f);
    }

    [Fact]
    public void BreakableObstacleBurstsIntoPiecesThatFlyOffAndGo()
    {
        OpenLevel();
        Color colour = Colour("Breakable");
        Game.Play("hit Breakable", "wait 0.1");
        Assert.DoesNotContain(Engine.Objects, g => g.name == "Breakable");
        List<GameObject> pieces = Engine.Objects.Where(g => g.name == "BrustPiece").ToList();
        Assert.Equal(6, pieces.Count);
        // Each of the six pieces keeps the obstacle's red, green and blue but has an alpha of
        // 0.75.
        Assert.All(pieces, p => Assert.Equal(new Color(colour.r, colour.g, colour.b, 0.75f), p.GetComponent<SpriteRenderer>().color));
        Assert.All(pieces, p => Assert.NotEqual(Vector2.zero, p.GetComponent<Rigidbody2D>().velocity));
        Game.Play("wait 10");
        Assert.DoesNotContain(Engine.Objects, g => g.name.StartsWith("BrustPiece"));
    }

    [Fact]
    public void MovingObstaclesMoveAndTurn()
    {
        OpenLevel();
        string[] movers = { "WallMove", "LerpPosition", "LerpPositionTwice", "TriangleSpecialLerpPosition", "MultiplePositionLerp", "LeftSquareMove", "RightSquareMove" };
        Dictionary<string, Vector2> before = movers.ToDictionary(m => m, Position);
        Color hexagon = Colour("HexagonEvent"), inside = Colour("HexagonInside");
        List<float> walls = Watch(3f, () => Position("WallMove").x), lefts = Watch(2f, () => Position("LeftSquareMove").x);
        Assert.All(movers, m => Assert.NotEqual(before[m], Position(m)));
        // The wall must land exactly on x -1.5 in at least one step, and the left square must
        // sweep between about -2 and -1.
        Assert.Contains(-1.5f, walls);
        Assert.InRange(lefts.Min(), -2.1f, -2f);
        Assert.InRange(lefts.Max(), -1.1f, -1f);
        float turned = Game.Find("HexagonEvent").transform.rotation.eulerAngles.z;
        Assert.True(turned > 200f);
        // The inner hexagons turn at 0.6 times the outer hexagon's angle, for example 150 degrees
        // when the outer one has turned 250.
        Assert.Equal(0.6f * turned, Game.Find("HexagonsRotate").transform.rotation.eulerAngles.z, 2);
        Assert.NotEqual(hexagon, Colour("HexagonEvent"));
        Assert.NotEqual(inside, Colour("HexagonInside"));
    }

    [Fact]
    public void MultiplePositionLerpGoesRoundToItsFirstPositionAgain()
    {
        OpenLevel();
        var targets = new[] { new Vector2(-2f, -2.2f), new Vector2(2f, -2.2f), new Vector2(0f, -1f) };
        List<Vector2> reached = Watch(5f, () => Position("MultiplePositionLerp")).Where(targets.Contains).Distinct().ToList();
        // Only exact arrivals count. After the second and third targets the obstacle comes back to
        // the first.
        Assert.Equal(new[] { targets[1], targets[2], targets[0] }, reached.Take(3));
    }

    [Fact]
    public void ScalingObstaclesScale()
    {
        OpenLevel();
        Game.Play("wait 0.5");
        // Scale grows by 1 for each 1.5625 of distance from the rest point, for example 2 at y
        // 3.0625. ChangeScale's alpha is 0.5 divided by its scale, so 0.4 at a scale of 1.25.
        Assert.Equal(1f + System.Math.Abs(Position("LerpPosition").y - 1.5f) / 1.5625f, Scale("LerpPosition").x, 4);
        Assert.Equal(1f + System.Math.Abs(Position("LerpPositionTwice").x) / 1.5625f, Scale("LerpPositionTwice").x, 4);
        Assert.NotEqual(new Vector2(1f, 1f), Scale("MultipleScaleReach"));
        Assert.NotEqual(new Vector2(1f, 1f), Scale("MultipleScaleWithPosition"));
        Assert.Equal(0.5f / Scale("ChangeScale").x, Colour("ChangeScale").a, 4);
    }

    [Fact]
    public void ChangeScaleGrowsToItsTargetThenTurnsBack()
    {
        OpenLevel();
        List<float> scales = Watch(4f, () => Scale("ChangeScale").x);
        // The largest scale in the recording is where growth stopped. The next step must be
        // smaller, and the scale must later reach 0.5.
        int grown = scales.IndexOf(scales.Max());
        Assert.InRange(scales[grown], 1.3f, 1.5f);
        Assert.True(scales[grown + 1] < scales[grown]);
        Assert.Contains(0.5f, scales.Skip(grown));
    }

    [Fact]
    public void ColoursDriftAndChangeOnHits()
    {
        OpenLevel();
        Color background = Game.Find("Main Camera").GetComponent<Camera>().backgroundColor, random = Colour("RandomColor");
        Game.Play("wait 1");
        Color steady = Colour("Obstacle1");
        Assert.NotEqual(background, Game.Find("Main Camera").GetComponent<Camera>().backgroundColor);
        Assert.NotEqual(random, Colour("RandomColor"));
        Assert.Equal(0.5f, Colour("RandomColor").a);
        Game.Play("wait 1");
        // Obstacle1 keeps its colour until it is hit.
        Assert.Equal(steady, Colour("Obstacle1"));
        Game.Play("hit Obstacle1", "wait 0.1");
        Assert.NotEqual(steady, Colour("Obstacle1"));

        GameObject splinter = Game.Find("Splinter");
        Assert.NotEqual(0f, splinter.GetComponent<Rigidbody2D>().angularVelocity);
        // A hit leaves a splinter that spins, is small and partly see-through, and is gone within
        // a second.
        Assert.True(splinter.transform.localScale.x < 0.3f && Colour("Splinter").a < 1f);
        Game.Play("wait 1");
        Assert.DoesNotContain(Engine.Objects, g => g.name == "Splinter");
    }

    [Fact]
    public void LevelNumberFliesToTheCentreGrowingThenOffAndIsRemoved()
    {
        OpenLevel();
        Color colour = Colour("LevelNumber");
        Assert.Equal(0.5f, colour.a);
        Assert.Equal(colour, Game.Find("LevelNumber").transform.GetChild(1).GetComponent<SpriteRenderer>().color);
        // Records (9, 9) once the number has been removed, because Position would throw on a
        // missing object.
        List<Vector2> path = Watch(3f, () => Engine.Objects.Any(g => g.name == "LevelNumber") ? Position("LevelNumber") : new Vector2(9f, 9f));
        Assert.Contains(Vector2.zero, path);
        Assert.Contains(new Vector2(9f, 9f), path);
        // Besides passing exactly through the centre, the number must be seen between x 3.9 and 4,
        // beyond the visible range, before it is removed.
        Assert.True(path.Count(p => p.x > 3.9f && p.x < 4f) > 0);
    }

    [Fact]
    public void DottedLinesRunAlongTheLaunchLineAndComeRound()
    {
        OpenLevel();
        Game.Play("wait 2");
        List<GameObject> clones = Engine.Objects.Where(g => g.name == "DottedLineClone").ToList();
        // The clones run along two lines: y -2.9 on the left and y -3.125 on the right.
        Assert.Contains(clones, c => c.transform.position.y == -2.9f && c.transform.position.x < -2f);
        Assert.Contains(clones, c => c.transform.position.y == -3.125f && c.transform.position.x > 2f);
        Assert.All(Game.All<DottedLineRun>(), d => Assert.InRange(d.transform.position.x, -3f, 3.01f));
        Assert.All(Game.All<DownDottedLineRun>(), d => Assert.InRange(d.transform.position.x, -2.9f, 2.875f));
    }

    [Fact]
    public void SoundsRemoveThemselvesAfterTheirTime()
    {
        OpenLevel();
        // The hit sound's object is still there 2.4 s after the hit and gone 0.2 s later.
        Game.Play("hit Obstacle1", "wait 2.4");
        Assert.Contains(Engine.Objects, g => g.name == "CollidedAudio(Clone)");
        Game.Play("wait 0.2");
        Assert.DoesNotContain(Engine.Objects, g => g.name == "CollidedAudio(Clone)");
    }
}
