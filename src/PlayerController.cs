/*
 * Drives a physics rider in FixedUpdate. Each step pushes the rigidbody along the line from
 * MassCentrePoint to MoveForcePoint with force G plus a boost that builds while Space is held.
 * Tilt input comes from the accelerometer, or from the Horizontal axis in the editor. Tilt turns
 * the visible model and adds a braking push plus a push toward RotationForcePoint, both scaled by
 * the tilt amount.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {
    public Transform MassCentrePoint;
    public Transform MoveForcePoint;
    public Transform RotationForcePoint;
    public Transform PlayerModel;
    public float Acceleration = 5f;
    public float RotateAcceleration = 5f;
    public float MaxAngle = 60f;
    public float MaxSpeed = 5f;
    public float SpeedUpAccel = 10f;
    Vector3 HorMoveForce;
    Vector3 Velocity;

    float G;
    float SpeedUp;

	void Start () {
        rigidbody.centerOfMass = MassCentrePoint.localPosition;
        // The base push is mass × Acceleration, giving an acceleration of Acceleration along the
        // push line.
        G = rigidbody.mass * Acceleration;
	}
	
	void Update () {
	
	}

    void FixedUpdate()
    {
        PlayerMove();
    }

    void PlayerMove()
    {
        float obliq = Input.acceleration.x;
        Velocity = rigidbody.velocity;

        // This push uses the boost from the previous step, because SpeedUp is updated below.
        rigidbody.AddForceAtPosition((MoveForcePoint.position - MassCentrePoint.position).normalized * (G + SpeedUp), MoveForcePoint.position);

        if (Application.isEditor)
        {
            obliq = Input.GetAxis("Horizontal");
        }

        if (Input.GetKey(KeyCode.Space))
        {

            SpeedUp += Time.deltaTime * SpeedUpAccel;
        }
        else
        {
            // The boost decays at the rate it grew and is floored at 0; while Space is held, no
            // cap is applied.
            if (SpeedUp > 0)
            {
                SpeedUp -= Time.deltaTime * SpeedUpAccel;
            }
            if (SpeedUp < 0)
            {
                SpeedUp = 0;
            }
        }

        Debug.Log(Velocity.magnitude);

        if (obliq != 0)
        {

            float Angle = obliq * MaxAngle;
            // Model yaw is tilt × MaxAngle × RotateAcceleration, so full tilt with the defaults
            // gives 300 degrees.
            PlayerModel.localRotation = Quaternion.AngleAxis(Angle * RotateAcceleration, Vector3.up);
            // The braking push is an eighth of the forward push per unit of tilt; for example,
            // tilt 1 with G + SpeedUp = 40 applies 5 backward and 40 toward RotationForcePoint,
            // both at MoveForcePoint.
            rigidbody.AddForceAtPosition((MoveForcePoint.position - MassCentrePoint.position).normalized * - (G + SpeedUp) * Mathf.Abs(obliq)/8, MoveForcePoint.position );
            rigidbody.AddForceAtPosition((RotationForcePoint.position - MassCentrePoint.position).normalized * (G + SpeedUp) * Mathf.Abs(obliq), MoveForcePoint.position );
        }
        else
        {
            rigidbody.AddRelativeTorque(Vector3.zero);
        }
        
    }
}
