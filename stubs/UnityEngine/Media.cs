// Stand-in for the Unity engine, not the engine: animation, sound, renderers, GUI (keeps what was drawn), input, time.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public class AnimationClip : Object
{
    public float length;
}

public class AnimationState
{
    public AnimationClip clip;
    public float speed = 1, time;
}

public class Animation : Behaviour
{
    Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
    AnimationState playing;

    public AnimationState this[string name] => states[name];

    public void AddClip(AnimationClip clip, string newName) { states[newName] = new AnimationState { clip = clip }; }

    public void Play(string animation) { playing = states[animation]; playing.time = 0; }

    public bool IsPlaying(string name) => playing == states[name] && playing.time < playing.clip.length;

    void Update() { if (playing != null) playing.time += Time.deltaTime * playing.speed; }
}

public class AudioClip : Object { }

public class AudioSource : Behaviour
{
    public AudioClip clip;
    public bool mute, isPlaying;

    /// <summary>
    /// Only sets the flag, which never turns false again; in Unity isPlaying goes false once the
    /// clip ends.
    /// </summary>
    public void Play() { isPlaying = true; }
}

public class Camera : Behaviour
{
    public static Camera main => Engine.Live<Camera>().Find(c => c.enabled && c.tag == "MainCamera");
}

public class Material
{
    public Color color = Color.white;
    public Vector2 mainTextureOffset;
}

public class Renderer : Component
{
    public bool castShadows = true, receiveShadows = true;
    public Bounds meshBounds;
    Material own;

    public Material material => own ?? (own = new Material());
    public Bounds bounds => new Bounds { center = transform.TransformPoint(meshBounds.center) };
}

public class MeshRenderer : Renderer { }

public class Texture : Object { }

public class Texture2D : Texture
{
    int width;
    Color[] pixels;

    public Texture2D(int width, int height) { this.width = width; pixels = new Color[width * height]; }

    public void SetPixels(Color[] colors) { colors.CopyTo(pixels, 0); }
    public void SetPixel(int x, int y, Color color) { pixels[y * width + x] = color; }
    public Color GetPixel(int x, int y) => pixels[y * width + x];

    public void Apply() { }
}

public static class GUI
{
    public class Drawn
    {
        public Rect position;
        public Texture image;
        public string text;
    }

    public static readonly List<Drawn> drawn = new List<Drawn>();

    public static void DrawTexture(Rect position, Texture image) { drawn.Add(new Drawn { position = position, image = image }); }
    public static void Label(Rect position, string text) { drawn.Add(new Drawn { position = position, text = text }); }
}

public enum KeyCode { Space = 32 }

public static class Input
{
    public static Vector3 acceleration, mousePosition;
    public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
    public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
    public static readonly bool[] mouseButtons = new bool[3];

    /// <summary>
    /// An axis not in the table reads 0 here, unlike Unity, which throws for an axis that is not
    /// set up.
    /// </summary>
    public static float GetAxis(string axisName) { float value; axes.TryGetValue(axisName, out value); return value; }

    public static bool GetKey(KeyCode key) => keys.Contains(key);
    public static bool GetMouseButton(int button) => mouseButtons[button];
}

public static class Time
{
    public static float deltaTime, timeSinceLevelLoad, timeScale = 1, fixedDeltaTime = 0.02f;
}

public static class Screen
{
    public static int width = 800, height = 480;
}

public static class Application
{
    public static bool isEditor;
    public static int loadedLevel;
}

public static class Debug
{
    public static void Log(object message) { Console.WriteLine(message); }
}
