/*
 * Drives PlayerController, PlayerMove, SpeedUpButton and SmartButton frame by frame, judging
 * motion by how much the body's z velocity grows in 0.02 s. Each test builds a rider and records a
 * baseline gain. It then checks that a held speed-up (the Space key, a SpeedUpPanel trigger or the
 * on-screen button) raises that gain, and that tilting lowers it while turning the model. Gain
 * reads the shared body field, so a rider must be built before the first measurement.
 */
using UnityEngine;
using Xunit;

// The player's push and steering, and the speed-up button that drives it.
public class RideTests : Scene {
    Rigidbody body;

    // What 0.02 s in the given number of frames adds to the speed along z.
    float Gain (int frames = 1) {
        float before = body.velocity.z;
        // Splitting the fixed 0.02 s into equal frames keeps the total time the same, so Gain(2)
        // runs two 0.01 s frames; with frames at 0 the loop never runs and the gain is 0.
        for (int i = 0; i < frames; i++) Engine.Frame(0.02f / frames);
        return body.velocity.z - before;
    }

    PlayerMove Rideable () {
        // Speed 0 starts the body at rest. The collider is on the child Cube, and
        // attachedRigidbody reaches the Rigidbody on its parent.
        body = Rider(speed: 0).attachedRigidbody;
        PlayerMove move = body.gameObject.AddComponent<PlayerMove>();
        move.player = body.transform;
        move.PlayerModel = Make("Model", 0, body.transform).transform;
        return move;
    }

    [Fact]
    public void ControllerPushesTurnsByTiltAndSpaceSpeedsUpUntilReleased () {
        PlayerController controller = Add<PlayerController>("Player");
        Transform player = controller.transform;
        body = player.gameObject.AddComponent<Rigidbody>();
        body.mass = 2;
        controller.MassCentrePoint = controller.PlayerModel = Make("Mass", 0, player).transform;
        controller.MoveForcePoint = Make("Move", 1, player).transform;
        controller.RotationForcePoint = Make("Side", 0, player).transform;
        controller.RotationForcePoint.position = Vector3.right;
        float push = Gain();
        // With mass 2, a gain of 0.1 in 0.02 s matches a forward force of 10 under Δv = F·t/m.
        Assert.Equal(0.1f, push, 4);

        Input.keys.Add(KeyCode.Space);
        Play(1);
        Assert.True(Gain() > push * 1.5f);
        Input.keys.Clear();
        Play(1.2f);
        Assert.Equal(push, Gain(), 4);

        // isEditor is set before the Horizontal axis gets 0.2; that tilt must cut the forward
        // gain, add positive x velocity and yaw the model to 60°.
        Application.isEditor = true;
        Input.axes["Horizontal"] = 0.2f;
        Assert.True(Gain() < push && body.velocity.x > 0);
        Assert.Equal(60, controller.PlayerModel.localRotation.eulerAngles.y, 2);
    }

    [Fact]
    public void RidePushesTheSpeedUpPanelTopsItUpAndTiltSteersWithItsBrakeUntilTheFinish () {
        PlayerMove move = Rideable();
        Box("SpeedUpPanel", 0, true);
        // The trigger at z 0 overlaps the rider from the start; the first gain is the plain 0.98,
        // and the 1.5 times boost shows from the second.
        Assert.Equal(0.98f, Gain(), 4);
        float top = Gain();
        Assert.Equal(0.98f * 1.5f, top, 4);

        Input.acceleration = new Vector3(0.5f, 0, 0);
        Play(1);
        float braked = Gain();
        Assert.True(braked < top);
        // One split measurement is discarded, and the next, taken as two 0.01 s frames, must match
        // braked to three places.
        Gain(2);
        Assert.Equal(braked, Gain(2), 3);
        Assert.Equal(30, move.PlayerModel.localRotation.eulerAngles.y, 2);
        float heading = body.transform.rotation.eulerAngles.y;
        Assert.True(heading > 2);

        // The Finish trigger 1 ahead is expected to be reached within the 25 frames of Play(0.5f),
        // after which the heading must stay fixed despite the remaining tilt.
        Box("Finish", body.transform.position.z + 1, true);
        Play(0.5f);
        Assert.Equal(heading, body.transform.rotation.eulerAngles.y, 3);
    }

    [Fact]
    public void SpeedUpButtonSitsBottomRightAndRaisesTheSpeedUpWhileHeld () {
        Rideable();
        SmartButton button = Add<SmartButton>("SpeedUpButton");
        SpeedUpButton speedUp = button.gameObject.AddComponent<SpeedUpButton>();
        speedUp.Player = body.transform;
        Engine.Frame(0.02f);
        Assert.Equal(new Rect(575, 320, 150, 120), button.ControlRect);

        // x 650 lies within 575 to 725; mouse y counts from the bottom, as the Screen.height - 50
        // in the last test shows.
        Input.mousePosition = new Vector3(650, 100, 0);
        Input.mouseButtons[0] = true;
        Play(0.7f);
        Assert.True(speedUp.isPressed);
        Assert.Equal(0.98f * 1.5f, Gain(), 4);

        Input.mouseButtons[0] = false;
        Play(0.12f);
        Assert.False(speedUp.isPressed);
        Assert.Equal(0.98f, Gain(), 4);
    }

    [Fact]
    public void SmartButtonGoesDownStayUpOnlyForAPressInside () {
        SmartButton button = Add<SmartButton>("Button");
        button.ControlRect = new Rect(0, 0, 100, 100);
        Input.mousePosition = new Vector3(300, 300, 0);
        Input.mouseButtons[0] = true;
        Engine.Frame(0.02f);
        Assert.Equal(SmartButton.ButtonState.None, button.buttonState);

        Input.mouseButtons[0] = false;
        Engine.Frame(0.02f);
        // Screen.height - 50 turns the bottom-based mouse y into GUI y 50, inside the 100 by 100
        // rect at the top-left.
        Input.mousePosition = new Vector3(50, Screen.height - 50, 0);
        Input.mouseButtons[0] = true;
        Engine.Frame(0.02f);
        Assert.Equal(SmartButton.ButtonState.Down, button.buttonState);
        Assert.Equal(button.ControlRect, GUI.drawn[0].position);
        Engine.Frame(0.02f);
        Assert.Equal(SmartButton.ButtonState.Stay, button.buttonState);
        Input.mouseButtons[0] = false;
        Engine.Frame(0.02f);
        Assert.Equal(SmartButton.ButtonState.Up, button.buttonState);
        Engine.Frame(0.02f);
        Assert.Equal(SmartButton.ButtonState.None, button.buttonState);
    }
}
