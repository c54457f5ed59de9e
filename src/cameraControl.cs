using UnityEngine;
using UnityEngine.XR;


// Camera Control Script

public class cameraControl : MonoBehaviour
{   
    private bool controlVR;
    private Event currentEvent;
    private Transform parTransform;
    [SerializeField] public bool disablePositionPop = false;

    // Start is called before the first frame update
    void Start()
    {   
        // This is read once, so a headset connected later is not picked up.
        controlVR = XRDevice.isPresent;
        // Without a headset the camera is set to height 1, keeping its z, unless
        // disablePositionPop is set.
        if(!controlVR && !disablePositionPop) {
            // In seated VR mode, you shouldn't need this, but gain this for testing in 2d.
            this.transform.localPosition = new Vector3(0, 1, transform.localPosition.z);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (controlVR == false) {
        //lock cursor to screen and make it invisible
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;

        //code to find the rotation between the previous and the current mouse position, and rotate the player's
        //perspective accordingly.

            this.transform.localEulerAngles = new Vector3(this.transform.localEulerAngles.x - Input.GetAxis("Mouse Y"), this.transform.localEulerAngles.y + Input.GetAxis("Mouse X"), 0);

        // The VR Headset Handles player's rotation
        }
    }
}
