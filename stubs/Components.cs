// A stand-in for the Unity engine's built-in components and services (not the engine): no renderer, physics
// solver or sound device; each does the part of its work that the scripts of src/ and the host rely on.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    // Moved by the frame: position += velocity dt, rotation += angularVelocity dt; mass 1, no gravity.
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;

        public Vector2 position => transform.position;

        public void AddForce(Vector2 force) => velocity += force * Engine.FrameTime;
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
        public int sortingOrder;
    }

    // A 1080 x 1920 portrait screen that shows x -2.8125..2.8125 and y -5..5 around the camera.
    public class Camera : Behaviour
    {
        public Color backgroundColor;

        public static Camera main =>
            Engine.Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        public Vector3 ScreenToWorldPoint(Vector3 position) =>
            new Vector3(transform.position.x + (position.x / 1080f - 0.5f) * 5.625f, transform.position.y + (position.y / 1920f - 0.5f) * 10f, 0f);
    }

    public static class Input
    {
        // Set by the host: screen pixels, origin bottom-left.
        public static Vector3 mousePosition;
    }

    public class AudioClip : Object
    {
    }

    // No sound device: Play only marks the source as playing.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool isPlaying;

        public void Play() => isPlaying = true;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    // A circle; the host delivers the triggers of those with isTrigger.
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public float radius = 0.5f;
    }

    // Kept in a file, so that progress survives a restart.
    public static class PlayerPrefs
    {
        static string filePath = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, int> values;

        public static string FilePath
        {
            get => filePath;
            set
            {
                filePath = value;
                values = null;
            }
        }

        static Dictionary<string, int> Values => values ??= File.Exists(filePath)
            ? File.ReadAllLines(filePath).Select(line => line.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => Values.TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value) => Values[key] = value;

        public static void Save() => File.WriteAllLines(filePath, Values.Select(p => p.Key + "=" + p.Value));
    }

    public static class Application
    {
        // Read by the host, which stops.
        public static bool quitRequested;

        public static void Quit() => quitRequested = true;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Button : Behaviour
    {
        // A click runs it only while the button is enabled.
        public Action onClick;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        // At the end of the frame the scene is cleared and the host's builder for that index runs.
        public static void LoadScene(int sceneBuildIndex) => Engine.pendingScene = sceneBuildIndex;

        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.activeScene };
    }
}
