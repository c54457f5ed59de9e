/*
 * Spins the propeller about local z each frame by a step that grows with throttle and speed;
 * spinning stops once the plane has crashed.
 */
using UnityEngine;

public class PropAnimator : MonoBehaviour
{
    private float engineSpeed;
    private Vector3 localPosReset;
    private planePhysics planeData;

    [SerializeField] public float rotationSpeedMult = 10f;

    void Start() {
        localPosReset = transform.localPosition;
    }

    // Update is called once per frame
    void Update()
    {   
        planeData = GetComponentInParent<planePhysics>();
        transform.localPosition = localPosReset;
        if (!planeData.crashed) {
            // Example: throttle 0.5, multiplier 10 and speed 40 give 5 + 5 + 10 = 20 degrees this
            // frame.
            transform.localEulerAngles = new Vector3(0, 0, transform.localEulerAngles.z + planeData.throttle*rotationSpeedMult + GetComponentInParent<Rigidbody>().velocity.magnitude/8f + 10);
        }
    }
}
