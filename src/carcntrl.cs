/*
 * Drives a four-wheel car from UI button flags and device tilt. The button handlers set the
 * accPressed, accREvPressed and HandBreakPressed flags. FixedUpdate turns them into motor and
 * brake torque on all four WheelColliders, and steers the front pair from Input.acceleration.x.
 * Update copies each wheel's pose onto its visible mesh, and collisions play a sound.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class carcntrl : MonoBehaviour
{
    public WheelCollider WheelFL;
    public WheelCollider WheelFR;
    public WheelCollider WheelBL;
    public WheelCollider WheelBR;
    public GameObject FL, FR, BL, BR;
    public float maxTorque;
    public float maxSteerAngle;
    /// <summary>
    /// Base steering angle; the applied limit falls by 7 degrees for each unit of speedRatio.
    /// </summary>
    public float staticStreeNgle;
    public float currentSpeed;
    /// <summary>
    /// Used only to compute speedRatio; FixedUpdate sets it to 5 while reversing and restores it to
    /// the Start value when driving forward.
    /// </summary>
    public float topSpeed = 16f;
    private float forwardTopSpeed;
    private float Forward, Turn, Brake;
    public float maxBrakeTorque = 2200f;
    private Rigidbody rb;
    public bool accPressed;
    public bool accREvPressed;
    public bool HandBreakPressed;
    public float speedRatio;
    public float fieldOfView;

    // Camcontr
    private Camera backCam;
    private Camera frontCam;
    public AudioSource Carengine, SoundEfect;
    public AudioClip engineSound, carhit1, carhit2, carhit3, carhit4, carhit5, wrongway;

    void Start()
    {

        // Requires a child named "CamInBack" holding a Camera; Find returns null otherwise and this
        // line throws.
        transform.Find("CamInBack").GetComponent<Camera>().fieldOfView = fieldOfView;
        rb = GetComponent<Rigidbody>();
        forwardTopSpeed = topSpeed;
        // Needs a scene object named "COM". Its localPosition becomes the rigidbody's centre of
        // mass in this car's local space.
        rb.centerOfMass = GameObject.Find("COM").transform.localPosition;

        Carengine.clip = engineSound;
        Carengine.Play();
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.name == "wall")
        {
            SoundEfect.clip = wrongway;
            SoundEfect.Play();
        }
        else
        {
            // The integer Range excludes its upper bound, so it returns 1 to 5 and every case is
            // reachable.
            switch (UnityEngine.Random.Range(1, 6))
            {
                case 1: //Car collides
                    SoundEfect.clip = carhit1;
                    SoundEfect.Play();
                    break;
                case 2: //Car collides
                    SoundEfect.clip = carhit2;
                    SoundEfect.Play();
                    break;
                case 3: //Car collides
                    SoundEfect.clip = carhit3;
                    SoundEfect.Play();
                    break;
                case 4: //Car collides
                    SoundEfect.clip = carhit4;
                    SoundEfect.Play();
                    break;
                case 5: //Car collides
                    SoundEfect.clip = carhit5;
                    SoundEfect.Play();
                    break;
            }
        }
    }

    public void acc()
    {
        accPressed = true;
    }
    public void accRel()
    {
        accPressed = false;
    }
    public void accRev()
    {
        accREvPressed = true;
    }
    public void accREvRel()
    {
        accREvPressed = false;
    }
    public void HandBreak()
    {
        HandBreakPressed = true;
    }
    public void HandBreakRel()
    {
        HandBreakPressed = false;
    }

    void FixedUpdate()
    {
        // Forward takes priority when both buttons are held; with neither held, topSpeed keeps its
        // last value.
        if (accPressed == true)
        {
            Forward = 1.0f;
            topSpeed = forwardTopSpeed;
        }
        else if (accREvPressed)
        {
            Forward = -1;
            // Reversing lowers topSpeed to 5; driving forward puts the Inspector's value back.
            topSpeed = 5;
        }
        else
        {
            Forward = 0.0f;
        }
        if (HandBreakPressed == true)
        {
            Brake = 1f;
        }
        else
        {
            Brake = 0f;
        }
        Turn = Input.acceleration.x;

        // Uses the currentSpeed from the previous physics step, since it is updated further down.
        // Speed is not capped at topSpeed, so the ratio can exceed 1.
        speedRatio = currentSpeed / topSpeed;

        // Example: topSpeed 16 at 8 m/s gives a ratio of 0.5 and a pitch of about 1.71. This
        // requires an "EngineSound" child with an AudioSource.
        transform.Find("EngineSound").GetComponent<AudioSource>().pitch = Mathf.Sqrt(speedRatio) + 1.0f;

        // Example: a base angle of 25 and a ratio of 0.5 give 21.5 degrees, scaled by the tilt in
        // Turn.
        maxSteerAngle = staticStreeNgle - speedRatio * 7f;
        WheelFL.steerAngle = maxSteerAngle * Turn;
        WheelFR.steerAngle = maxSteerAngle * Turn;
        currentSpeed = rb.velocity.magnitude;
        Debug.Log("TopSpeed is :" + topSpeed);
        // Above 35 m/s no drive torque is applied, so the car does not push on past that speed.
        if (currentSpeed < 35)
        {
            WheelBL.motorTorque = maxTorque * Forward;
            WheelBR.motorTorque = maxTorque * Forward;
            WheelFL.motorTorque = maxTorque * Forward;
            WheelFR.motorTorque = maxTorque * Forward;
        }
        else
        {
            WheelBL.motorTorque = 0;
            WheelBR.motorTorque = 0;
            WheelFL.motorTorque = 0;
            WheelFR.motorTorque = 0;
        }
        // The handbrake applies full maxBrakeTorque to all four wheels, on top of any motor torque
        // set above.
        WheelBL.brakeTorque = maxBrakeTorque * Brake;
        WheelBR.brakeTorque = maxBrakeTorque * Brake;
        WheelFL.brakeTorque = maxBrakeTorque * Brake;
        WheelFR.brakeTorque = maxBrakeTorque * Brake;
    }



    /// <summary>
    /// Runs every frame, so the visible wheels follow suspension travel, rolling and steering.
    /// </summary>
    void Update()
    {
        Vector3 pos;
        Quaternion quat;
        WheelFL.GetWorldPose(out pos, out quat);
        FL.transform.position = pos;
        FL.transform.rotation = quat;

        Vector3 pos1;
        Quaternion quat1;
        WheelBL.GetWorldPose(out pos1, out quat1);
        BL.transform.position = pos1;
        BL.transform.rotation = quat1;

        Vector3 pos2;
        Quaternion quat2;
        WheelFR.GetWorldPose(out pos2, out quat2);
        FR.transform.position = pos2;
        FR.transform.rotation = quat2;

        Vector3 pos3;
        Quaternion quat3;
        WheelBR.GetWorldPose(out pos3, out quat3);
        BR.transform.position = pos3;
        BR.transform.rotation = quat3;
    }
}
