using UnityEngine;

public class DayNightController : MonoBehaviour {
    public Gradient skyGradient;
    public Light Sun;
    public Material Skybox;

	[Range(0f, 1f)]
    public float currentTimeOfDay = 0;

    private float sunInitialIntensity;

    public float secondsInFullDay = 120f;

    [HideInInspector]
    public float timeMultiplier = 1f;

    // Start is called before the first frame update
    void Start() {
        currentTimeOfDay = 0.5f; // Set to noon (0.5 is midday)
        sunInitialIntensity = Sun.intensity;
    }

    // Update is called once per frame
    void Update() {
        UpdateSun();
        UpdateSkybox();

        currentTimeOfDay += (Time.deltaTime / secondsInFullDay) * timeMultiplier;

        if(currentTimeOfDay >= 1) {
            currentTimeOfDay = 0;
        }
    }

    void UpdateSun() {
        // Pitch is the time of day times 360, offset by -90 degrees, so 0.25 puts the sun at the
        // horizon (0 degrees) and 0.5 puts it overhead (90 degrees).
        Sun.transform.localRotation = Quaternion.Euler((currentTimeOfDay*360f)-90, 170, 0); // (-90 -> 270) + 90 for getting 360

        float intensityMultiplier = 1;
        
		// Fade the sun in around sunrise and out around sunset
        if (currentTimeOfDay <= 0.23f || currentTimeOfDay >= 0.75f) {
            intensityMultiplier = 0;
        } else if (currentTimeOfDay <= 0.25f) { // Rise
            intensityMultiplier = Mathf.Clamp01((currentTimeOfDay - 0.23f) * (1/0.02f));
        } else if (currentTimeOfDay >= 0.73f) { // Set
            intensityMultiplier = Mathf.Clamp01(1 - ((currentTimeOfDay - 0.73f) * (1/0.02f)));
        }

		Sun.intensity = sunInitialIntensity * intensityMultiplier;
    }

    void UpdateSkybox() {
        // Once the time reaches 0.75 it jumps back to 0.20, so it never reaches the wrap to 0 in
        // Update and the sun stays dark from 0.20 to 0.23.
        if (currentTimeOfDay >= 0.75) {
            currentTimeOfDay = 0.20f;
        }

    }
}
