/*
 * Flies the plane with a simple force model: FixedUpdate applies a force at each object tagged
 * "deflectionSurface", plus smoothed thrust while fuel lasts, and tracks the largest force
 * magnitude. OnCollisionEnter marks the first contact as a crash and sums impulses. Update ends
 * the flight after a crash or a slow back-wheel landing, passing impulse, fuel and peak force to
 * scoreHolder and starting the fade. The rb field is assigned in FixedUpdate and read by Update
 * and OnCollisionEnter.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class planePhysics : MonoBehaviour {
    public float liftConstant = 1f;
    public float degree = 2f;

    public float fuel = 1023f;
    public float fuelDecayRate = 0.125f;

    public float throttle;

    public float velocityDecayRate = 1.01f;
    public float thrustMultiplier = 10f;

    public Vector3 startingVelocity = Vector3.zero;

    private float peakAcceleration = 0f;

    public bool overrideAutoCOM = true;

    public Vector3 com;

    public bool gearDown = true;

    private float crashTime;
    private Vector3 netForce;

    private Vector3 currentForceVector;

    private float impulseSum = 0;

    private Rigidbody rb;

    public bool crashed = false;
    private bool beginFadeout;

    public AudioClip[] crashSounds;
    private AudioSource collisionSound;

    // Example Plane constructor
    public planePhysics(float fuel, float throttle, bool crashed, bool gearDown) {
        this.throttle = throttle;
        this.crashed = crashed;
        this.gearDown = gearDown;
        this.fuel = fuel;
    }

    // Start is called before the first frame update
    void Start() {
        //rigidbody's center of mass is found in the plane editor
        if (overrideAutoCOM) {
            Rigidbody rb = GetComponent<Rigidbody>();
            rb.centerOfMass = com;
            rb.velocity = startingVelocity;
        }
    }

    private float Sigmoidize(float val) {
        return(1/(1+Mathf.Exp(-val)));
    }

    // Update is called once per frame
    void Update() {
        if(Input.GetKeyDown(KeyCode.Escape)) {
            transform.Find("pauseMenu").gameObject.SetActive(true);
            GetComponentInChildren<pauseControl>().gamePaused = true;
        }
        
        if (Input.GetButtonDown("Gear")) {
            if (gearDown) {
                gearDown = false;
            } else {
                gearDown = true;
            }
        }

        if (crashed && !beginFadeout) {
            // A crashed flight ends 10 seconds after the crash or once the plane has nearly
            // stopped; beginFadeout makes the score be sent only once.
            if ((Time.timeSinceLevelLoad - crashTime > 10f) || (rb.velocity.magnitude < 0.1f) ) {
                if (!beginFadeout) {
                    gameObject.GetComponent<scoreHolder>().setScore(impulseSum, fuel, peakAcceleration);
                    transform.Find("fadeScreen").GetComponent<fadeOut>().beginFade = true;
                    beginFadeout = true;
                }
            }
        }
        // A landing counts when not crashed, the back wheel is grounded and speed is at most 10;
        // the left and right wheel brakes are then released.
        if (!crashed && transform.Find("Wheel Colliders").Find("Back").GetComponent<WheelCollider>().isGrounded) {
            if ((rb.velocity.magnitude <= 10) && !beginFadeout) {
                gameObject.GetComponent<scoreHolder>().setScore(impulseSum, fuel, peakAcceleration);
                transform.Find("fadeScreen").GetComponent<fadeOut>().beginFade = true;
                beginFadeout = true;

                rb.angularDrag = 1f;
                rb.drag = 1f;

                transform.Find("Wheel Colliders").Find("Left").GetComponent<WheelCollider>().brakeTorque = 0;
                transform.Find("Wheel Colliders").Find("Right").GetComponent<WheelCollider>().brakeTorque = 0;
            }
        }
    }

    void FixedUpdate() {
        rb = GetComponent<Rigidbody>();
        
        GameObject[] deflectionPlanes = GameObject.FindGameObjectsWithTag("deflectionSurface");
        netForce = Vector3.zero;

        // Update deflection surface forces
        foreach(GameObject surface in deflectionPlanes) {
            // Force runs along the surface's down axis, scaled by the cosine between point
            // velocity and the surface's up axis, speed to the power degree, x-by-z scale and
            // liftConstant; example: degree 2, speed 10, cosine 0.5 and unit scale and constant
            // give 50.
            currentForceVector = (surface.transform.rotation * Vector3.down)*(Vector3.Dot((rb.GetPointVelocity(surface.transform.position)).normalized, surface.transform.up))*Mathf.Pow(rb.velocity.magnitude, degree)* surface.transform.localScale.x * surface.transform.localScale.z * liftConstant;
            netForce += currentForceVector;
            rb.AddForceAtPosition(currentForceVector, surface.transform.position);
        }
		
        if (!crashed) {

            if (fuel > 0) {
                //Continuous update to throttle
                throttle = 0.99f*throttle + 0.01f*Input.GetAxis("Throttle");
                // Thrust falls off as velocityDecayRate to the minus speed; with 1.01 and speed
                // 100 it is about 37% of full.
                currentForceVector = transform.forward * throttle * thrustMultiplier * Mathf.Pow(velocityDecayRate, -rb.velocity.magnitude);

                rb.AddForce(currentForceVector);

                netForce += currentForceVector;

                // At full throttle, 1023 fuel at 0.125 per step lasts 8184 physics steps.
                fuel -= throttle*fuelDecayRate;
            } else {
                throttle = 0f;
            }

        } else {
            throttle = 0f;
        }

        if (netForce.magnitude > peakAcceleration) {
            peakAcceleration = netForce.magnitude;
        }

        // Subtracts the gravity force, converts to local axes in units of g, then maps x and z
        // through 2σ(v) - 1 into (-1, 1).
        netForce = (transform.InverseTransformVector((netForce - (Physics.gravity * rb.mass)) / (rb.mass * 9.8f)));

        netForce.x = 2f*Sigmoidize(netForce.x) - 1f;
        netForce.z = 2f*Sigmoidize(netForce.z) - 1f;
    }

    private void OnCollisionEnter(Collision collision)
    {   
        if (!crashed) {
            crashTime = Time.timeSinceLevelLoad;
            crashed = true;
            rb.angularDrag = 1f;
            rb.drag = 1f;
            thrustMultiplier = 0;
        }

        if (collision.impulse.magnitude > 1f) {
            impulseSum += collision.impulse.magnitude;
            collisionSound = GetComponentsInChildren<AudioSource>()[3];
            // Plays a random crashSounds clip from the fourth child AudioSource, moved to the
            // first contact point.
            collisionSound.clip = crashSounds[Mathf.RoundToInt(Random.Range(0.5f, crashSounds.Length + 0.5f)) - 1];
            collisionSound.gameObject.transform.position = collision.GetContact(0).point;
            collisionSound.Play();
        }

    }
}
