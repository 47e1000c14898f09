/*
 * Checks the smaller scene components one test at a time: timed menu animation, the Bezier3 curve,
 * camera collision, screen fade, timed destruction, random picks, rotators, the jump preview,
 * water scrolling and shadow settings under test123. Each test builds objects through the Scene
 * helpers and advances time with Engine.Frame or Play. It then reads the outcome from transforms,
 * GUI.drawn, materials or tagged objects found in the scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests : Scene {
    [Fact]
    public void MenuAnimationPlaysOnTheFirstFrameThenEveryFiveSeconds () {
        Animation menu = Model("menu");
        menu.gameObject.AddComponent<Anim>();
        Engine.Frame(0.02f);
        Assert.True(menu.IsPlaying("menu"));
        Play(4.5f);
        Assert.False(menu.IsPlaying("menu"));
        // By now 0.02 + 4.5 + 0.6 = 5.12 s have run, past the five-second mark; the 1 s clip is
        // expected to be over at 4.52 s.
        Play(0.6f);
        Assert.True(menu.IsPlaying("menu"));
    }

    [Fact]
    public void JumpCurveRunsFromStartOverTheControlPointToTheEnd () {
        Bezier3 curve = new Bezier3(Vector3.zero, new Vector3(5, 10, 0), new Vector3(10, 0, 0));
        // The midpoint weighs start, control and end by 0.25, 0.5 and 0.25: 0.5·(5,10,0) +
        // 0.25·(10,0,0) = (5,5,0).
        Assert.True(curve.GetPoint(0.5f) == new Vector3(5, 5, 0));
        Assert.True(curve.GetPoint(1) == new Vector3(10, 0, 0));
    }

    [Fact]
    public void CameraMovesInBehindGeometryAndEasesBackWhenClear () {
        CameraCollisions cam = Add<CameraCollisions>("Camera", 5);
        cam.target = Make("Player", 10).transform;
        cam.distance = 20;
        // The solid wall at z 7 lies between the camera at z 5 and the target at z 10.
        GameObject wall = Box("Wall", 7, false);
        Engine.Frame(0.02f);
        Assert.Equal(4.38f, cam.transform.position.z, 3);

        wall.SetActive(false);
        // With the wall disabled, 100 frames are expected to bring the camera to rest at z 4.
        Play(2);
        Assert.True(cam.transform.position == new Vector3(0, 0, 4));
    }

    [Fact]
    public void FadeInClearsItsBlackOverlayAndStopsAfterThreeSeconds () {
        Add<FadeIn>("Fade");
        Engine.Frame(0.02f);
        Assert.Equal(Interface.FullScreen, GUI.drawn[0].position);
        // The texture is kept so its alpha can be read after 2 s; by 3 s nothing is drawn.
        Texture2D black = (Texture2D)GUI.drawn[0].image;
        Play(2);
        Assert.Equal(0, black.GetPixel(0, 0).a);
        Play(1);
        Assert.Empty(GUI.drawn);
    }

    [Fact]
    public void LifetimeDestroyerRemovesTheObjectAfterItsLifeTime () {
        Add<LifetimeDestroyer>("Popup").LifeTime = 1;
        Play(0.9f);
        // The popup is the only object, found by the Untagged tag: still there at 0.9 s, gone at
        // 1.1 s.
        Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"));
        Play(0.2f);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Untagged"));
    }

    [Fact]
    public void RandomPicksComeFromTheItemsAndOutOfRangeIsNull () {
        int[] items = { 1, 2, 3 };
        Assert.Contains(items.Rnd(), items);
        // Rnd works on a lazy Where sequence as well as on an array.
        Assert.Contains(items.Where(i => i > 1).Rnd(), new[] { 2, 3 });
        RandomFactory factory = new RandomFactory { Objects = new[] { Make("A"), Make("B") } };
        Assert.Same(factory.Objects[1], factory.Get(1));
        // Index 2 equals the length of the two-item array, so Get gives null; an empty array gives
        // null from GetRandom too.
        Assert.Null(factory.Get(2));
        Assert.Contains(factory.GetRandom(), factory.Objects);
        factory.Objects = new GameObject[0];
        Assert.Null(factory.GetRandom());
    }

    [Fact]
    public void RotatorsTurnAroundAPointThePivotOrTheBoundsCentre () {
        RotateAroundScript moon = Add<RotateAroundScript>("Moon");
        moon.transform.position = Vector3.right;
        moon.RotatePoint = Make("Planet").transform;
        moon.Speed = 90;
        RotatorScript wheel = Add<RotatorScript>("Wheel"), mill = Add<RotatorScript>("Mill");
        wheel.Speed = 90;
        mill.gameObject.AddComponent<MeshRenderer>().meshBounds.center = Vector3.right;
        mill.Speed = 180;
        mill.BoundsCenterMode = true;
        // One 1 s frame makes each Speed a whole-second turn in degrees. The moon swings 90° from
        // (1,0,0) to (0,0,-1), and the wheel spins in place. The mill turns 180° about its bounds
        // centre at (1,0,0), carrying its origin to (2,0,0).
        Engine.Frame(1);
        Assert.True(moon.transform.position == new Vector3(0, 0, -1));
        Assert.True(wheel.transform.position == Vector3.zero);
        Assert.Equal(90, wheel.transform.rotation.eulerAngles.y, 2);
        Assert.True(mill.transform.position == new Vector3(2, 0, 0));
    }

    [Fact]
    public void JumpPreviewLaysSpheresAlongTheCurveWhenShownAndTheTargetMovesAndHides () {
        GameObject sphere = Engine.Prefab("Sphere");
        sphere.tag = "Sphere";
        Transform target = Make("Target", 10).transform;
        SplineMove spline = Add<SplineMove>("Spline");
        spline.target = target;
        spline.SpheresCount = 10;
        spline.spherePrefab = sphere;
        Engine.Frame(0.02f);
        spline.HidePreview();
        spline.ShowPreview();
        GameObject[] spheres = GameObject.FindGameObjectsWithTag("Sphere");
        Assert.Equal(10, spheres.Length);
        // The expected midpoint height is a quarter of the distance to the target: 2.5 at z 10,
        // then 5 once the target moves to z 20.
        Assert.True(spheres[5].transform.position == new Vector3(0, 2.5f, 5));
        target.position = new Vector3(0, 0, 20);
        Engine.Frame(0.02f);
        Assert.True(spheres[5].transform.position == new Vector3(0, 5, 10));

        spline.HidePreview();
        // Hiding parks every sphere in the same array at -9999 on each axis.
        Assert.All(spheres, s => Assert.True(s.transform.position == new Vector3(-9999, -9999, -9999)));
    }

    [Fact]
    public void WaterScrollsItsTextureEachFixedStep () {
        MeshRenderer water = Add<MeshRenderer>("Water");
        water.gameObject.AddComponent<WaterSimpleScript>().offestValue = new Vector2(0.1f, 0);
        Play(0.06f);
        // 0.06 s is 3 frames of 0.1 each, giving an offset of 0.3.
        Assert.Equal(0.3f, water.material.mainTextureOffset.x, 4);
    }

    [Fact]
    public void ChildMeshesNeitherCastNorReceiveShadows () {
        test123 level = Add<test123>("Level");
        MeshRenderer child = Add<MeshRenderer>("Child", 0, level.transform);
        MeshRenderer grandchild = Add<MeshRenderer>("Grandchild", 0, child.transform);
        Engine.Frame(0.02f);
        // The grandchild shows that the setting reaches nested renderers, not only direct
        // children.
        Assert.All(new[] { child, grandchild }, r => Assert.False(r.castShadows || r.receiveShadows));
    }
}
