using UnityEngine;

public class EngineSound : MonoBehaviour
{
    private AudioSource soundSource;
    private float throttle;

    // Start is called before the first frame update
    void Start()
    {
        soundSource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // Audio stays unchanged for the first second after load; after that, pitch is throttle
        // plus 0.5 and volume is half the throttle plus 0.5.
        if (Time.timeSinceLevelLoad > 1f) {
            throttle = GetComponentInParent<planePhysics>().throttle;      
            soundSource.pitch = throttle + 0.5f;
            soundSource.volume = throttle/2f + 0.5f;
        }
    }
}
