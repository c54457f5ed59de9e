using UnityEngine;

public class navballRotation : MonoBehaviour
{   
    private Transform parTransform;
    private Vector3 localPosReset;
    public Quaternion currentRot = new Quaternion();

    public int foo;

    /// <summary>
    /// currentRot only stores the editor rotation and is not used at runtime.
    /// </summary>
    void OnValidate() {
        currentRot = transform.localRotation;
    }

    // Start is called before the first frame update
    void Start()
    {
        localPosReset = transform.localPosition;
    }

    // Update is called once per frame
    void Update()

    {
        // Each frame the world rotation is set to the fixed quaternion (1,0,0,0), a 180 degree
        // turn about x, and then turned 180 degrees about the parent's up and right axes.
        transform.rotation = new Quaternion(1f, 0f, 0f, 0f);
        transform.localPosition = localPosReset;
        transform.RotateAround(transform.position, transform.parent.up, 180f);
        transform.RotateAround(transform.position, transform.parent.right, 180f);
    }
}
