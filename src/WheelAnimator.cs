using UnityEngine;

public class WheelAnimator : MonoBehaviour
{   

    private Vector3 wheelPos;
    private Quaternion wheelRot;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The wheel mesh copies the suspension and spin pose of the WheelCollider in its parent.
        GetComponentInParent<WheelCollider>().GetWorldPose(out wheelPos, out wheelRot);
		transform.position = wheelPos;
		transform.rotation = wheelRot;
    }
}
