/*
 * Pushes the player's rigidbody forward with a constant relative force scaled by a speed
 * multiplier, and steers from accelerometer tilt (or the Horizontal axis in the editor).
 * SpeedUpFunc and SpeedDownFunc move the multiplier between MinSpeedUp and MaxSpeedUp, and other
 * scripts call them by message. A trigger named "SpeedUpPanel" sets the multiplier straight to the
 * maximum, and one named "Finish" ends steering.
 */
using UnityEngine;

public class PlayerMove : MonoBehaviour {
    public float RotateAccel = 5f;
    public float SpeedAccel = 5f;
    public float MaxSpeedUp = 1.5f;
    public float MaxAngle = 60f;
    public float RotationMovementSlowdown = 6f;
    public Transform PlayerModel;
    public AudioClip SkiTurn;

    private Vector3 ConstForce;
    private float SpeedUp;
    private float SlowDown;
    private float MinSpeedUp = 1f;

    private float Frame;
    
    public Transform player;
    private float CurRotateAngle;

    private bool CanControl = true;
    private bool Finished;

	void Start () {
        SpeedUp = MinSpeedUp;
        // The forward force is 9.8 × mass × SpeedAccel on local z; with the defaults and mass 1,
        // that is 49 before SpeedUp scales it.
        ConstForce = new Vector3(0,0,9.8f * player.rigidbody.mass * SpeedAccel);
        CurRotateAngle = player.transform.rotation.eulerAngles.y;
	}

    void Update()
    {
        Move();
    }

    void FixedUpdate()
    {
        player.rigidbody.AddRelativeForce(ConstForce * SpeedUp);

    }

   void Move() 
   {
       float Horiz = Input.acceleration.x;

        if (Application.isEditor){ Horiz = Input.GetAxis("Horizontal"); }

       if (Horiz != 0 && CanControl)
       {
           CurRotateAngle = player.transform.rotation.eulerAngles.y;
           float Angle = Horiz * MaxAngle;
            PlayerModel.localRotation = Quaternion.AngleAxis(Angle, Vector3.up);
            // Steering brakes with a share of the forward force equal to tilt /
            // RotationMovementSlowdown; the deltaTime / fixedDeltaTime factor rescales this
            // per-frame call toward a fixed-step force.
            player.rigidbody.AddRelativeForce(-ConstForce * SpeedUp * Mathf.Abs(Horiz)/ RotationMovementSlowdown * Time.deltaTime / Time.fixedDeltaTime);
            // The yaw rate is tilt × RotateAccel degrees per second.
            player.transform.Rotate(new Vector3(0, Horiz * Time.deltaTime * RotateAccel, 0));
       }

       // Control is rechecked after steering, so a pause blocks steering from the next frame on.
       if (Time.timeScale == 0 || Finished) { CanControl = false; } else { CanControl = true; }
   }

    void SpeedUpFunc()
    {
        if (SpeedUp < MaxSpeedUp)
        {
            SpeedUp += Time.deltaTime;
        }
        if (SpeedUp > MaxSpeedUp)
        {
            SpeedUp = MaxSpeedUp;
        }
    }

    void SpeedDownFunc()
    {
        if (SpeedUp > MinSpeedUp)
        {
            // Decay runs SpeedAccel times faster than the rise in SpeedUpFunc; with the defaults,
            // that is 5 per second down against 1 per second up.
            SpeedUp -= Time.deltaTime * SpeedAccel;
        }
        if (SpeedUp < MinSpeedUp)
        {
            SpeedUp = MinSpeedUp;
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.name == "SpeedUpPanel")
        {
            SpeedUp = MaxSpeedUp;
        }

        if (col.name == "Finish")
        {
            CanControl = false;
            Finished = true;
        }
    }



}
