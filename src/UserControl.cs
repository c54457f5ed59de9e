using UnityEngine;


// Basic Control Input

public class UserControl : MonoBehaviour
{  
    private Vector3 localPosReset;
    public float trim;
    public float baseTrim;
    public string controlType = "Vertical";
    public string trimAxis = "gTrim";

    private Quaternion axis = new Quaternion(0,0,0,0); // Default Transform

    [SerializeField] public float gimbal = 10;

    // Start is called before the first frame update
    void Start()
    {
        localPosReset = transform.localPosition;
        axis = transform.localRotation;
    }

    // Update is called once per burst rate, consistency between PC's
    void FixedUpdate()
    {
        transform.localPosition = localPosReset;
        // The deflection is applied from the rest pose each step: gimbal times the control axis,
        // plus trim times the trim axis, plus the fixed baseTrim, in degrees.
        transform.localRotation = axis;


        //Change here for varied input axis
        transform.RotateAround(transform.position, transform.forward, gimbal*Input.GetAxis(controlType) + trim * Input.GetAxis(trimAxis) + baseTrim);
    }
}
