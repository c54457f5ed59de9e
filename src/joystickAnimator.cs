/*
 * Tilts the stick model with the Horizontal and Vertical axes, rebuilding from the stored start
 * pose each frame so tilts never accumulate.
 */
using UnityEngine;

public class joystickAnimator : MonoBehaviour
{   
    public float rotationAmount;
    private Transform parTransform;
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
        transform.localRotation = axis;
        transform.localPosition = localPosReset;

        // Example: rotationAmount 20 and Horizontal 0.5 roll it -10 degrees about the parent's
        // forward axis.
        transform.RotateAround(transform.position, transform.parent.forward, -Input.GetAxis("Horizontal")*rotationAmount);
        transform.RotateAround(transform.position, transform.parent.right, Input.GetAxis("Vertical")*rotationAmount);
    }
}
