// The scenes, laid out in code as Unity's scene files did: scene 0 is the menu, scenes 1-40 a level each.
// Art and sound are blank placeholders: sprites are bare SpriteRenderers, clips are named AudioClips.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The builders that Program.Start registers in Engine.Scenes. Each one runs after Engine.Load has
/// emptied the scene.
/// </summary>
public static class Scenes
{
    public static void Menu()
    {
        GameObject menu = new GameObject("MenuGameManager");
        MenuGameManager manager = menu.AddComponent<MenuGameManager>();
        menu.AddComponent<AudioSource>();
        manager.BGM = Clips("MenuBGM");
        // Wire sets fields by object name, so MenuGameManager needs public fields named after each
        // shape and each SquareShadowLayer.
        manager.Snow = Snow();
        Wire(manager, Shapes());
        Wire(manager, Shadows());

        manager.Rule = Sprite("Rule", -6f, 0f);
        // CloseButton is a child of Rule, so it follows the rule panel's active state.
        Button(Make("CloseButton", -6f, -3f, manager.Rule), menu, "OnCloseButton");
        manager.StartPanel = Sprite("StartPanel", 6f, -0.25f);
        Sprite("StartPanelTitle", 6f, 2.5f, manager.StartPanel);
        Button(Make("StartPanelCloseButton", 6f, -3.5f, manager.StartPanel), menu, "OnStartPanelCloseButton");
        // The 40 level buttons sit in 5 columns and 8 rows. x = 4.4 + ((level - 1) % 5) * 0.8, so
        // level 1 is at 4.4 and level 5 at 7.6. y = 1.75 - ((level - 1) / 5) * 0.5 with integer
        // division, so level 6 is at 1.25 and level 40 at -1.75.
        manager.FinishedCustoms = Enumerable.Range(1, 40).Select(level =>
        {
            // Each button sends its own message, for example OnCustomNumberButtom12 for level 12.
            GameObject button = Button(Sprite("Level" + level, 6f - 1.6f + (level - 1) % 5 * 0.8f, 1.75f - (level - 1) / 5 * 0.5f, manager.StartPanel), menu, "OnCustomNumberButtom" + level);
            // The frame and the two digits are children placed on the button, the digits 0.1 to
            // either side.
            Sprite("Frame", button.transform.position.x, button.transform.position.y, button);
            Sprite("Tens", button.transform.position.x - 0.1f, button.transform.position.y, button);
            Sprite("Units", button.transform.position.x + 0.1f, button.transform.position.y, button);
            return button;
        }).ToArray();

        // These three buttons are not under StartPanel, so hiding the panel leaves them shown.
        Button(Sprite("StartButton", 0f, 0.5f), menu, "OnStartButton");
        Button(Sprite("RuleButton", 0f, -0.5f), menu, "OnRuleButton");
        Button(Sprite("QuitButton", 0f, -1.5f), menu, "OnQuitButton");
    }

    public static void Level()
    {
        GameObject camera = Make("Main Camera", 0f, 0f);
        // Set after Make, which only places objects in 2D, to put the camera at z -10.
        camera.transform.position = new Vector3(0f, 0f, -10f);
        camera.AddComponent<Camera>();
        // The Rigidbody2D lets the engine move the camera by its velocity each frame.
        camera.AddComponent<Rigidbody2D>();
        camera.AddComponent<CameraShaking>().ForceRate = 100f;
        camera.AddComponent<CameraRandomColor>();

        GameObject managerObject = Make("GameManager", 0f, 0f);
        GameManager manager = managerObject.AddComponent<GameManager>();
        managerObject.AddComponent<AudioSource>();
        manager.BGM = Clips("LevelBGM");
        manager.Snow = Snow();
        Wire(manager, Shapes());
        Wire(manager, Shadows());
        Wire(manager, ShadowSquarePrimary());
        manager.ShadowTypeCount = 3;
        manager.PrimaryNumber = 3;
        manager.isReload = true;
        // The level number is built in the scene, then taken out as a prefab. Obstacles builds a
        // second one that stays in the scene.
        manager.ReloadObject = Prefab(LevelNumber());
        manager.CollideParticalParent = Splinters();
        manager.SplinteringLowAudioPrefabs = Sound("SplinteringLowAudio");

        GameObject ball = Prefab(Sprite("Ball", 0f, -3.5f));
        ball.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
        ball.AddComponent<Rigidbody2D>();
        ball.AddComponent<Collider2D>().radius = 0.25f;
        ball.AddComponent<BallMovement>().Trim = 100f;
        BallCollideEvent collide = ball.AddComponent<BallCollideEvent>();
        collide.TrimData = 5f;
        // Copy only remaps references inside the copied tree, so these prefab references stay the
        // same objects on the placed ball.
        collide.ReloadObject = manager.ReloadObject;
        collide.CollidedAudioPrefabs = Sound("CollidedAudio");
        collide.SplinteringLowAudioPrefabs = manager.SplinteringLowAudioPrefabs;
        collide.CollideParticalParent = manager.CollideParticalParent;
        manager.BallPrefab = ball;
        // Copies are named "... (Clone)", but the host and Status look the ball up as "Ball", so
        // the placed copy is renamed.
        Object.Instantiate(ball).name = "Ball";

        manager.CollideNumber = Make("CollideNumber", 0f, -4.125f);
        // Number sits under CollideNumber at the same spot, and Status reads its Text.
        manager.Number = Make("Number", 0f, -4.125f, manager.CollideNumber);
        manager.Number.AddComponent<Text>();

        GameObject goal = Sprite("Goal", 0f, 3.5f);
        FinalEnd end = goal.AddComponent<FinalEnd>();
        end.GameManager = managerObject;
        end.SplinteringLowAudioPrefabs = manager.SplinteringLowAudioPrefabs;
        end.FinishedParticalParent = manager.CollideParticalParent;
        // The goal becomes a trigger zone that the host checks against the ball each frame.
        Trigger(goal, 0.625f);

        // The click sends BackToMenu to the GameManager object.
        Button(Sprite("BackButton", -2.4f, 4.6f), managerObject, "BackToMenu");
        Obstacles();
    }

    // What stands in the ball's way, each named after the script that moves it.
    static void Obstacles()
    {
        Add<CollideChangeColorSpeed>("Obstacle1", -1.5f, 0f);
        Add<CollideChangeColorSpeed>("Obstacle2", 1.5f, 0f);
        // Both fields are trigger zones of radius 1. Only PushField sets isRepulsiveForce.
        Trigger(Add<ForceField>("PullField", -2f, 1f).gameObject, 1f);
        ForceField push = Add<ForceField>("PushField", 2f, 1f);
        push.isRepulsiveForce = true;
        Trigger(push.gameObject, 1f);

        CollidBrust breakable = Add<CollidBrust>("Breakable", 1.5f, -1.5f);
        breakable.GetComponent<SpriteRenderer>().color = new Color(0.3f, 0.7f, 1f);
        // The pieces prefab sits at the origin, so each piece's position is also its offset.
        breakable.PrimaryBrustObject = Prefab(Make("BrustPieces", 0f, 0f));
        breakable.PrimaryBrustObject.AddComponent<DestroyBrust>();
        for (int i = 0; i < 6; i++)
        {
            // Six pieces form a 3 by 2 grid: x = (i % 3 - 1) * 0.2 gives -0.2, 0 and 0.2, and y =
            // (i / 3) * 0.2 gives 0 or 0.2.
            GameObject piece = Sprite("BrustPiece", (i % 3 - 1) * 0.2f, (i / 3) * 0.2f, breakable.PrimaryBrustObject);
            piece.tag = "Brust";
            piece.AddComponent<Rigidbody2D>();
            piece.AddComponent<BrustMove>();
        }

        Add<WallMove>("WallMove", 1.5f, 2.2f);
        LerpPosition lerp = Add<LerpPosition>("LerpPosition", -2.2f, 2.5f);
        (lerp.StartPosition, lerp.FinalPosition) = (new Vector2(-2.2f, 2.5f), new Vector2(-2.2f, 1.5f));
        lerp.gameObject.AddComponent<ScaleWithLowTriangle>().Final = 1.5f;
        LerpPositionTwice twice = Add<LerpPositionTwice>("LerpPositionTwice", -1f, -1.5f);
        (twice.StartPosition, twice.FinalPosition) = (new Vector2(-1f, -1.5f), new Vector2(0f, -1.5f));
        twice.gameObject.AddComponent<TriangleScaleChange>().FinalX = 0f;
        TriangleSpecialLerpPosition triangle = Add<TriangleSpecialLerpPosition>("TriangleSpecialLerpPosition", 1f, 3f);
        (triangle.StartPosition, triangle.FinalPosition) = (new Vector2(1f, 3f), new Vector2(2f, 2.5f));
        // The first point is the object's own starting position.
        Add<MultiplePositionLerp>("MultiplePositionLerp", -2f, -2.2f).Position = new[] { new Vector2(-2f, -2.2f), new Vector2(2f, -2.2f), new Vector2(0f, -1f) };
        Add<LeftSquareMove>("LeftSquareMove", -1.5f, -2.5f);
        Add<RightSquareMove>("RightSquareMove", 1.5f, -2.5f);
        Add<HexagonsRotate>("HexagonsRotate", -1f, 3f);
        HexagonEvent hexagon = Add<HexagonEvent>("HexagonEvent", 1f, 1f);
        // The inside and core sprites are children on the hexagon's centre.
        Sprite("HexagonInside", 1f, 1f, hexagon.gameObject);
        Sprite("HexagonCore", 1f, 1f, hexagon.gameObject);

        ChangeScale change = Add<ChangeScale>("ChangeScale", -2f, -0.5f);
        // The starting scale of 0.5 matches ShrinkedScale, in line with isShrinked being true.
        change.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
        (change.isShrinked, change.isJudgedByX, change.ShrinkedLength) = (true, true, 0.5f);
        (change.ShrinkedScale, change.TargetScale) = (new Vector2(0.5f, 0.5f), new Vector2(1.5f, 1.5f));
        change.gameObject.AddComponent<ClarityWithScale>();
        MultipleScaleReach reach = Add<MultipleScaleReach>("MultipleScaleReach", 2f, -0.5f);
        (reach.Scale, reach.Speed) = (new[] { new Vector2(1f, 1f), new Vector2(2f, 0.5f), new Vector2(0.5f, 2f) }, 0.02f);
        Add<MultipleScaleWithPosition>("MultipleScaleWithPosition", 0f, -0.5f).Scale = new[] { new Vector2(1f, 1f), new Vector2(1.5f, 1.5f), new Vector2(0.5f, 0.5f) };
        Add<RandomColor>("RandomColor", -1f, 2f);
        // This is the scene's own level number, separate from the ReloadObject prefab.
        LevelNumber();

        GameObject dash = Prefab(Sprite("DottedLine", -3f, -2.9f));
        dash.AddComponent<DottedLineRun>();
        // Copy remaps references into the copied tree, so each copy's DottedLine points at that
        // copy, not at the prefab.
        dash.AddComponent<DestoryDottedLine>().DottedLine = dash;
        GameObject downDash = Prefab(Sprite("DottedLineDown", 2.875f, -3.125f));
        downDash.AddComponent<DownDottedLineRun>();
        downDash.AddComponent<DownDestoryDottedLine>().DottedLineDown = downDash;
        for (int i = 0; i < 6; i++)
        {
            // Six of each are placed one unit apart: DottedLine from x -3 to 2, and DottedLineDown
            // from 2.875 to -2.125. The copies are renamed so they don't carry "(Clone)".
            Object.Instantiate(dash, new Vector2(-3f + i, -2.9f), Quaternion.identity).name = "DottedLine";
            Object.Instantiate(downDash, new Vector2(2.875f - i, -3.125f), Quaternion.identity).name = "DottedLineDown";
        }
    }

    // A plain object in the scene, or in the prefab or object that parent names.
    static GameObject Make(string name, float x, float y, GameObject parent = null)
    {
        GameObject made = new GameObject(name);
        // The parent is set before the position, so the x and y given are the world position even
        // for a child.
        made.transform.parent = parent?.transform;
        made.transform.position = new Vector2(x, y);
        return made;
    }

    /// <summary>
    /// Returns the script, so callers set its fields and reach the object through gameObject.
    /// </summary>
    static T Add<T>(string name, float x, float y) where T : Component, new() => Sprite(name, x, y).AddComponent<T>();

    static GameObject Sprite(string name, float x, float y, GameObject parent = null)
    {
        GameObject made = Make(name, x, y, parent);
        made.AddComponent<SpriteRenderer>();
        return made;
    }

    // Kept out of the scene: never updated nor found; Instantiate puts copies in it.
    static GameObject Prefab(GameObject made)
    {
        // Engine.Remove also takes the children out, so a prefab's whole tree leaves the scene.
        Engine.Remove(made);
        return made;
    }

    // What Unity's inspector did: sets each field of the script that is named like the object.
    static void Wire(MonoBehaviour script, params GameObject[] objects)
    {
        foreach (GameObject wired in objects)
        {
            // The object name must match a public field of the script exactly. A name with no such
            // field makes GetField return null, and SetValue then throws.
            script.GetType().GetField(wired.name).SetValue(script, wired);
        }
    }

    static GameObject Button(GameObject made, GameObject target, string method)
    {
        // The click only sends the message. Program checks the button's enabled flag before
        // invoking.
        made.AddComponent<Button>().onClick = () => target.SendMessage(method);
        return made;
    }

    static void Trigger(GameObject zone, float radius)
    {
        Collider2D collider = zone.AddComponent<Collider2D>();
        collider.isTrigger = true;
        collider.radius = radius;
    }

    static AudioClip[] Clips(string name) =>
        Enumerable.Range(1, 3).Select(i => new AudioClip { name = name + i }).ToArray();

    static GameObject Sound(string name)
    {
        GameObject sound = Prefab(Make(name, 0f, 0f));
        // The clip takes the sound's name. DestoryAudio goes on every copy made from this prefab.
        sound.AddComponent<AudioSource>().clip = new AudioClip { name = name };
        sound.AddComponent<DestoryAudio>();
        return sound;
    }

    static GameObject[] Shapes() =>
        new[] { "Triangle", "Hexagon", "Circle", "Square", "SquareAndDiamond", "CircleAndTriangle", "SquareAndHexagon" }.Select(name =>
        {
            // Each of the seven shape prefabs gets a child sprite named after it with "Inside"
            // added.
            GameObject shape = Prefab(Sprite(name, 0f, 0f));
            shape.AddComponent<Rigidbody2D>();
            shape.AddComponent<ObjectRandom>();
            Sprite(name + "Inside", 0f, 0f, shape);
            return shape;
        }).ToArray();

    static GameObject[] Snow() =>
        new[] { "Snowflake", "SmallSnowflake" }.Select(name =>
        {
            GameObject snow = Prefab(Sprite(name, 0f, 0f));
            snow.AddComponent<Rigidbody2D>();
            SnowMove move = snow.AddComponent<SnowMove>();
            move.minAngularVelocity = -90f;
            move.maxAngularVelocity = 90f;
            move.minFallingVelocity = -1.5f;
            move.maxFallingVelocity = -0.5f;
            return snow;
        }).ToArray();

    // The three layers of square shadows start left of the screen and fly right, the farther the slower.
    static GameObject[] Shadows() =>
        Enumerable.Range(1, 3).Select(layer =>
        {
            // -3.8125 is one unit left of the screen's edge at -2.8125. Layer 1 sits at y 2 with
            // scale 0.5 to 1 and speed 2. Layer 2 sits at y 0 with scale 1 to 1.5 and speed 1.
            // Layer 3 sits at y -2 with scale 1.5 to 2 and speed 2/3.
            GameObject shadow = Prefab(Sprite("SquareShadowLayer" + layer, -3.8125f, 4f - 2f * layer));
            shadow.AddComponent<Rigidbody2D>();
            ShadowMove move = shadow.AddComponent<ShadowMove>();
            move.XMinScale = move.YMinScale = 0.5f * layer;
            move.XMaxScale = move.YMaxScale = 0.5f * layer + 0.5f;
            move.CurrentVelocity = new Vector2(2f / layer, 0f);
            return shadow;
        }).ToArray();

    static GameObject ShadowSquarePrimary()
    {
        GameObject square = Prefab(Make("ShadowSquarePrimary", 0f, 0f));
        // Fifteen cubes fill a 4 by 4 grid with a 0.6 step: x and y are each -0.9, -0.3, 0.3 or
        // 0.9. The top row holds only i 12 to 14, so the corner at (0.9, 0.9) stays empty.
        square.AddComponent<ShadowCube>().IllustrationCube = Enumerable.Range(0, 15)
            .Select(i => Sprite("Cube" + i, (i % 4 - 1.5f) * 0.6f, (i / 4 - 1.5f) * 0.6f, square)).ToArray();
        return square;
    }

    // The level number flies in from the left; the level shows it again when the ball is reloaded.
    static GameObject LevelNumber()
    {
        // It starts at x -4, left of the screen. The tens digit is 0.2 to its left and the units
        // digit 0.2 to its right.
        GameObject number = Sprite("LevelNumber", -4f, 0f);
        number.AddComponent<CustomNumberMove>();
        Sprite("Tens", -4.2f, 0f, number);
        Sprite("Units", -3.8f, 0f, number);
        return number;
    }

    static GameObject Splinters()
    {
        GameObject splinters = Prefab(Make("CollideParticalParent", 0f, 0f));
        for (int i = 0; i < 4; i++)
        {
            // Each of the four splinters carries a SplinterCore child and starts at 0.3 scale.
            GameObject piece = Sprite("Splinter", 0f, 0f, splinters);
            piece.transform.localScale = new Vector3(0.3f, 0.3f, 1f);
            piece.AddComponent<Rigidbody2D>();
            CollidePartical partical = piece.AddComponent<CollidePartical>();
            partical.TargetScale = new Vector2(0.05f, 0.05f);
            partical.ScaleTrim = 0.05f;
            partical.MinAngularVolecity = -360f;
            partical.MaxAngularVolecity = 360f;
            partical.MinVelocity = -2f;
            partical.MaxVelocity = 2f;
            partical.ChangeCleartySpeed = 0.02f;
            Sprite("SplinterCore", 0f, 0f, piece);
        }
        return splinters;
    }
}
