using UnityEngine;

//fps performance monitoring script

public class fpsCounter : MonoBehaviour
{
    private float lastFrameTime;
    private float currentFrameTime;
    private Rigidbody planeBody;

    // Start is called before the first frame update
    void Start()
    {
        // The frame rate is capped at 90.
        Application.targetFrameRate = 90;
    }

    // Update is called once per frame
    void Update()
    {
        planeBody = GetComponent<Rigidbody>();
        lastFrameTime = currentFrameTime; 
        currentFrameTime = Time.deltaTime;
    }

    void OnGUI(){
        // Shows the FPS averaged over the last two frames, then the speed and the center of mass.
        GUI.Label(new Rect(0,0,100f,100f), (2/(lastFrameTime + currentFrameTime)).ToString());
        GUI.Label(new Rect(0,20,100f,100f), planeBody.velocity.magnitude.ToString());
        GUI.Label(new Rect(0,40,100f,100f), planeBody.centerOfMass.ToString());
    }
}
