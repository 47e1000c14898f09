// Small scenes of the game's components, built with the engine stand-in as the example does.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every test class derives from this. xUnit builds a new instance per test, so the constructor's
/// Engine.Reset gives each test a fresh world. The assembly attribute runs tests one at a time
/// because the engine and input state are static.
/// </summary>
public abstract class Scene {
    protected Scene () {
        Engine.Reset();
    }

    /// <summary>
    /// The parent is set before localPosition, so z is measured from the parent when there is one
    /// and from the world origin when parent is null.
    /// </summary>
    protected static GameObject Make (string name, float z = 0, Transform parent = null) {
        GameObject o = new GameObject(name);
        o.transform.parent = parent;
        o.transform.localPosition = new Vector3(0, 0, z);
        return o;
    }

    protected static T Add<T> (string name, float z = 0, Transform parent = null) where T : Component, new() {
        return Make(name, z, parent).AddComponent<T>();
    }

    protected static GameObject Box (string name, float z, bool trigger) {
        GameObject o = Make(name, z);
        o.AddComponent<Collider>().isTrigger = trigger;
        return o;
    }

    // The player: a body moving along z, its collider on a child named "Cube".
    protected static Collider Rider (string tag = "Untagged", float speed = 10, string name = "Cube") {
        GameObject body = Make("Sportsmen");
        body.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, speed);
        GameObject cube = Make(name, 0, body.transform);
        // The tag goes on the collider's child, not on the body.
        cube.tag = tag;
        return cube.AddComponent<Collider>();
    }

    // The UserInterface, ScoresCollector and SoundPlayer; gives the sound's AudioSource.
    protected static AudioSource Hud () {
        GameObject hud = Make("Interface");
        hud.AddComponent<UserInterface>();
        hud.AddComponent<ScoresCollector>();
        hud.AddComponent<SoundPlayer>().Clips = new[] { new AudioClip { name = "jump" }, new AudioClip { name = "lose" } };
        return hud.AddComponent<AudioSource>();
    }

    protected static AudioSource MainCamera () {
        Camera cam = Add<Camera>("Camera");
        cam.gameObject.tag = "MainCamera";
        return cam.gameObject.AddComponent<AudioSource>();
    }

    protected static Animation Model (string clip, float length = 1) {
        Animation anim = Add<Animation>("Model");
        // The clip is registered under its own name, so IsPlaying(clip) can find it.
        anim.AddClip(new AnimationClip { name = clip, length = length }, clip);
        return anim;
    }

    protected static GameObject Popup () {
        GameObject popup = Engine.Prefab("ScoresText");
        popup.AddComponent<ScoresTextScript>();
        return popup;
    }

    protected static void Play (float seconds) {
        // The frame count is seconds / 0.02 rounded, so 0.7 runs 35 frames, 0.12 runs 6 and 0.06
        // runs 3. Rounding absorbs float error such as 5.9999 for 0.12, and anything below 0.01 s
        // runs no frames.
        for (int i = 0; i < System.Math.Round(seconds / 0.02f); i++) Engine.Frame(0.02f);
    }

    protected static string[] Labels () {
        // Only drawn items that carry text are kept, in drawing order.
        return GUI.drawn.Select(d => d.text).Where(t => t != null).ToArray();
    }

    protected static InterfaceMode Mode {
        get { return UserInterface.Instance.Mode; }
    }
}
