// The start: plays the engine's part for a short level of the game's own components and prints what the game did.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Sits on the body's object, not on the Cube holding the collider: the stub physics sends a
/// trigger message to the collider's object and then to its Rigidbody's object, so the Cube's
/// entries reach this.
/// </summary>
class Reporter : MonoBehaviour {
    void OnTriggerEnter (Collider other) {
        Console.WriteLine("{0:F2}s  enters {1} at z {2:F1}, speed {3:F1}", Time.timeSinceLevelLoad, other.name, transform.position.z, rigidbody.velocity.magnitude);
    }
}

static class Program {
    /// <summary>
    /// The parent is set before localPosition, so z is measured from the parent.
    /// </summary>
    static GameObject Make (string name, float z, Transform parent = null) {
        GameObject o = new GameObject(name);
        o.transform.parent = parent;
        o.transform.localPosition = new Vector3(0, 0, z);
        return o;
    }

    /// <summary>
    /// A trigger 4 deep along z: with the Cube's default size of 1, overlap needs a z gap under (4
    /// + 1) / 2 = 2.5, so the gate at z 5 fires once the Cube passes z 2.5.
    /// </summary>
    static GameObject Gate (string name, float z) {
        GameObject o = Make(name, z);
        Collider c = o.AddComponent<Collider>();
        c.size = new Vector3(20, 20, 4);
        c.isTrigger = true;
        return o;
    }

    static void Main () {
        // The stub sends Awake inside AddComponent, so the Instance fields read by the loop are
        // set here.
        GameObject hud = Make("Interface", 0);
        hud.AddComponent<UserInterface>();
        hud.AddComponent<ScoresCollector>();
        hud.AddComponent<FadeIn>();
        hud.AddComponent<AudioSource>();
        AudioClip jump = new AudioClip { name = "jump" };
        hud.AddComponent<SoundPlayer>().Clips = new[] { jump, new AudioClip { name = "lose" } };

        GameObject player = Make("Sportsmen", 0);
        player.AddComponent<Rigidbody>().mass = 70;
        player.AddComponent<Reporter>();
        Transform cube = Make("Cube", 0, player.transform).transform;
        cube.gameObject.AddComponent<Collider>();
        Animation model = Make("Model", 0, player.transform).AddComponent<Animation>();
        // IsPlaying stays true for the clip's length after Play: 0.5 s here.
        AnimationClip jumpClip = new AnimationClip { name = "jump", length = 0.5f };
        model.AddClip(jumpClip, "jump");
        model.AddClip(new AnimationClip { name = "finish", length = 1 }, "finish");
        PlayerMove move = player.AddComponent<PlayerMove>();
        move.player = player.transform;
        move.PlayerModel = model.transform;

        // A prefab is kept out of Engine.objects, so its components get no Awake, Update or OnGUI
        // until it is instantiated.
        GameObject popup = Engine.Prefab("ScoresText");
        popup.AddComponent<ScoresTextScript>();
        popup.AddComponent<LifetimeDestroyer>().LifeTime = 1;

        Gate("SpeedUpPanel", 5);
        AnimLargeTramp tramp = Gate("LargeTramp", 25).AddComponent<AnimLargeTramp>();
        tramp.snowborder = model.transform;
        tramp.audioJump = jump;
        tramp.animJump = jumpClip;
        tramp.Scores = 500;
        tramp.ScoresPrefab = popup;
        Finish finish = Gate("Finish", 80).AddComponent<Finish>();
        finish.Sportsmen = cube;
        finish.PlayerModel = model.transform;
        finish.ScoresPrefab = popup;

        GameObject cam = Make("Main Camera", -5, player.transform);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        cam.AddComponent<AudioSource>();
        CameraCollisions follow = cam.AddComponent<CameraCollisions>();
        follow.target = player.transform;
        follow.distance = 20;

        GameObject button = Make("SpeedUpButton", 0);
        button.AddComponent<SmartButton>().buttonTexture = new Texture2D(1, 1);
        button.AddComponent<SpeedUpButton>().Player = player.transform;

        // The device: tilted a little to the right, and a thumb held on the speed-up button from 0.4 s to 1 s.
        Input.acceleration = new Vector3(0.1f, 0, 0);
        // On the stub's 800 by 480 screen, SmartButton turns this into the screen point (700,
        // 430).
        Input.mousePosition = new Vector3(Screen.width - 100, 50, 0);
        string shown = "";
        int scores = 0;
        // At most 500 frames of 0.02 s; ends early on the frame the mode becomes Win.
        for (int frame = 1; frame <= 500 && UserInterface.Instance.Mode != InterfaceMode.Win; frame++) {
            // A press can start only on frame 20, since SmartButton needs the button up the frame
            // before; it is released on frame 50.
            Input.mouseButtons[0] = frame >= 20 && frame < 50;
            Engine.Frame(0.02f);
            float t = Time.timeSinceLevelLoad;
            if (ScoresCollector.Instance.Scores != scores) {
                scores = ScoresCollector.Instance.Scores;
                Console.WriteLine("{0:F2}s  scores {1}, level time {2:F2}s, playing jump {3}, finish {4}, sound {5}", t, scores,
                    ScoresCollector.Instance.LevelTime, model.IsPlaying("jump"), model.IsPlaying("finish"), hud.audio.clip.name);
            }
            // Frame clears GUI.drawn before OnGUI, so only this frame's labels are here; textures
            // have no text.
            string labels = string.Join(" | ", GUI.drawn.Select(d => d.text).Where(s => !string.IsNullOrEmpty(s)));
            if (labels != shown) {
                Console.WriteLine("{0:F2}s  screen: {1}", t, labels);
                shown = labels;
            }
        }
        Console.WriteLine("mode {0}, scores {1}, time scale {2}, camera muted {3}", UserInterface.Instance.Mode, scores, Time.timeScale, Camera.main.audio.mute);
    }
}
