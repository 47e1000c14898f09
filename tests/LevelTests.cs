/*
 * Builds small scenes with the Scene base's helpers, plays each for a short time, then asserts on
 * scores, drawn labels, animations, sounds, object activity, cameras and the interface mode. Three
 * tests first send a rider that must not set the trigger off, then one that must.
 */
using UnityEngine;
using Xunit;

// Triggers that score, collect and end the level, and the screens they lead to.
public class LevelTests : Scene {
    [Fact]
    public void TrampolineJumpsOnlyTheCubeAndAddsItsScores () {
        AudioSource sound = Hud();
        Animation model = Model("jump");
        AnimLargeTramp tramp = Box("LargeTramp", 3, true).AddComponent<AnimLargeTramp>();
        tramp.snowborder = model.transform;
        tramp.audioJump = new AudioClip { name = "jump" };
        tramp.animJump = new AnimationClip { name = "jump" };
        tramp.Scores = 500;
        tramp.ScoresPrefab = Popup();
        // A rider named Ball crosses first and must leave the score at 0.
        Rider(name: "Ball");
        Play(0.3f);
        Assert.Equal(0, ScoresCollector.Instance.Scores);

        Rider();
        Play(0.3f);
        Assert.Equal(500, ScoresCollector.Instance.Scores);
        Assert.True(model.IsPlaying("jump"));
        Assert.Equal("jump", sound.clip.name);
        Assert.Contains("+500", Labels());
    }

    [Fact]
    public void CollectionerCollectsTaggedObjectsAndWinsWhenAllAreCollected () {
        Hud();
        // The collector goes on the body's object, found through attachedRigidbody, since the stub
        // physics sends contact messages there too.
        Collectioner collector = Rider().attachedRigidbody.gameObject.AddComponent<Collectioner>();
        collector.ObjectTag = "Coin";
        collector.ShowInfo = true;
        collector.Explosion = Engine.Prefab("Explosion");
        collector.Explosion.tag = "Explosion";
        // The untagged rock must not count; with two coins the label reads collected over total.
        Box("Rock", 2, false);
        Box("Coin", 4.5f, false).tag = "Coin";
        Box("Coin", 7.5f, false).tag = "Coin";
        Play(0.5f);
        Assert.Equal(new[] { "1/2" }, Labels());
        // Destroyed coins leave Engine.objects at the frame's end and the Explosion prefab is
        // never in it, so only the remaining coin and one instantiated explosion are found.
        Assert.Single(GameObject.FindGameObjectsWithTag("Coin"));
        Assert.Single(GameObject.FindGameObjectsWithTag("Explosion"));
        Assert.Equal(InterfaceMode.Game, Mode);
        Play(0.3f);
        Assert.Equal(InterfaceMode.Win, Mode);
    }

    [Fact]
    public void FinishAddsTheTimeBonusThenShowsTheWinScreenPausesAndMutesAfterTheClip () {
        Hud();
        AudioSource cam = MainCamera();
        Animation model = Model("finish", 0.5f);
        Collider player = Rider(speed: 0);
        Finish finish = Box("Finish", 10, true).AddComponent<Finish>();
        finish.Sportsmen = player.transform;
        finish.PlayerModel = model.transform;
        finish.ScoresPrefab = Popup();
        Play(1);
        // Read before the teleport: the trigger fires in a fixed step, which the stub runs before
        // Update adds that frame's time, so LevelTime still holds this value then.
        int bonus = (int)(ScoresCollector.Instance.LevelTime * 200);
        // The rider was made with speed 0, so it is moved by hand.
        player.attachedRigidbody.transform.position = new Vector3(0, 0, 10);
        Play(0.4f);
        Assert.Equal(bonus, ScoresCollector.Instance.Scores);
        Assert.Contains("+" + bonus, Labels());
        Assert.True(model.IsPlaying("finish"));
        Assert.Equal(InterfaceMode.Game, Mode);

        // The finish clip lasts 0.5 s, so the win screen, pause and mute are expected only after
        // it, not at 0.4 s.
        Play(0.2f);
        Assert.Equal(InterfaceMode.Win, Mode);
        Assert.Contains("You win! Scores: " + bonus, Labels());
        Assert.Equal(0, Time.timeScale);
        Assert.True(cam.mute);
    }

    [Fact]
    public void ObstacleLosesOnlyForTheSportsmen () {
        Hud();
        AudioSource cam = MainCamera();
        Collider player = Rider(speed: 0);
        Box("Tree", 3, false).AddComponent<KillPlayer>().Sportsmen = player.transform;
        // Ball must not make the level lose, and the still Sportsmen cannot move in the first 0.4
        // s.
        Rider(name: "Ball");
        Play(0.4f);
        Assert.Equal(InterfaceMode.Game, Mode);

        player.attachedRigidbody.velocity = new Vector3(0, 0, 10);
        Play(0.4f);
        Assert.Equal(InterfaceMode.Loose, Mode);
        Assert.True(cam.mute);
    }

    [Fact]
    public void LoseTriggerShowsTheLoseScreenOnlyForPlayerTaggedColliders () {
        AudioSource sound = Hud();
        Box("Cliff", 3, true).AddComponent<lose>();
        // The first rider lacks the Player tag, so the cliff leaves the mode at Game.
        Rider();
        Play(0.4f);
        Assert.Equal(InterfaceMode.Game, Mode);

        Rider("Player");
        Play(0.4f);
        Assert.Equal(InterfaceMode.Loose, Mode);
        // The stub's AudioSource.Play only sets isPlaying, so this checks that Play ran with the
        // lose clip set.
        Assert.True(sound.isPlaying && sound.clip.name == "lose");
        Assert.Contains("You lose!", Labels());
    }

    [Fact]
    public void NewLapShowsTheLocationAndTintsTheListedObjects () {
        GameObject loc = Make("Location");
        loc.SetActive(false);
        MeshRenderer tree = Add<MeshRenderer>("Tree");
        newlape lap = Box("Lap", 3, true).AddComponent<newlape>();
        lap.loc = loc;
        lap.mass = new[] { tree.gameObject };
        Rider("Player");
        Play(0.4f);
        Assert.True(loc.activeSelf);
        Assert.Equal(Color.black, tree.material.color);
    }

    [Fact]
    public void ShootingLocationSwapsCamerasThenTheSightViewAndWalkTakeOver () {
        GameObject cam1 = Make("Cam1"), cam2 = Make("Cam2"), location = Box("ShootLoc", 3, true);
        cam1.SetActive(false);
        Animation model = Model("Take_a_Gun");
        Collider player = Rider("Player");
        player.gameObject.AddComponent<DeltaView>().enabled = false;
        player.gameObject.AddComponent<Pricel>().enabled = false;
        player.gameObject.AddComponent<FPC>().enabled = false;
        shootloc shoot = location.AddComponent<shootloc>();
        shoot.PlayerModel = model.transform;
        shoot.cam1 = cam1;
        shoot.cam2 = cam2;
        shoot.loca = location;
        Play(0.4f);
        Assert.True(cam1.activeSelf && !cam2.activeSelf && !location.activeSelf);
        Assert.True(model.IsPlaying("Take_a_Gun"));

        // The body is stopped so the distance checked below comes only from walking.
        player.attachedRigidbody.velocity = Vector3.zero;
        Vector3 before = player.transform.position;
        Input.axes["Mouse X"] = 1;
        Input.axes["Vertical"] = 1;
        Play(0.2f);
        // With the stub's 800 by 480 screen and Size 32 the sight sits at ((800 - 32) / 2, (480 -
        // 32) / 2) = (384, 224).
        Assert.Equal(new Rect(384, 224, 32, 32), GUI.drawn[0].position);
        // DeltaView turns 5 degrees per Update with Mouse X at 1 and Sensitivity 5, so 50 degrees
        // means ten frames ran.
        Assert.Equal(50, player.transform.rotation.eulerAngles.y, 2);
        // FPC walks Speed 5 times 0.2 s, about 1 unit, but the path curves as the view turns, so
        // the straight distance is a little under 1.
        Assert.True((player.transform.position - before).magnitude > 0.9f);
    }
}
