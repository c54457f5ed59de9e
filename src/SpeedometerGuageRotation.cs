using UnityEngine;

public class SpeedometerGuageRotation : MonoBehaviour
{
    private float planeVel;
    private Vector3 localPosReset;
    private Quaternion axis;

    // Start is called before the first frame update
    void Start()
    {
        localPosReset = transform.localPosition;
        axis = transform.localRotation;
    }

    // Update is called once per frame
    void Update()
    {
        //code to animate speedometer guage.

        planeVel = GetComponentInParent<Rigidbody>().velocity.magnitude;

        transform.localPosition = localPosReset;
        transform.localRotation = axis;
        // The gauge turns 1.5 degrees per m/s of speed, from the saved rest pose.
        transform.RotateAround(transform.position, transform.right, planeVel*-1.5f);
    }
}
