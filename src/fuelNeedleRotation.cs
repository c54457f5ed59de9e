using UnityEngine;

public class fuelNeedleRotation : MonoBehaviour {
    private float planeData;
    private Vector3 localPosReset;
    private Quaternion axis;

    // Start is called before the first frame update
    void Start() {
        localPosReset = transform.localPosition;
        axis = transform.localRotation;
    }

    // Update is called once per frame
    void Update() {
        //code to animate needle, sweeping three quarters of a full rotation between full (1023) and empty (0) fuel.
        //360 degree is one full rotation.

        planeData = gameObject.GetComponentInParent<planePhysics>().fuel;

        transform.localPosition = localPosReset;
        transform.localRotation = axis;
        // Full fuel (1023) turns the needle 270 degrees away from empty, and the -45 degree offset
        // is applied on top; e.g. half fuel gives about -180 degrees.
        transform.RotateAround(transform.position, transform.right, ((-planeData / 1023f) * 3f / 4f * 360f) - 45f);
    }
}
