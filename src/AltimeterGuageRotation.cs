using UnityEngine;

public class AltimeterGuageRotation : MonoBehaviour
{
    private Vector3 localPosReset;
    private Quaternion axis;
    [SerializeField] public float rotationDivisor = 1f;

    // Start is called before the first frame update
    void Start()
    {
        localPosReset = transform.localPosition;
        axis = transform.localRotation;
    }

    // Update is called once per frame
    void Update()
    {
        // The rotation is reset to the start pose each frame so angles do not add up; the needle
        // turns by 360 degrees per rotationDivisor units of world height.
        transform.localRotation = axis;
        transform.localPosition = localPosReset;
        transform.RotateAround(transform.position, transform.right, transform.position.y*-360f/rotationDivisor);
    }
}
