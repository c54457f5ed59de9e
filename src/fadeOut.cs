/*
 * Once beginFade is set, darkens a child image over four seconds, then loads the scene named in
 * loadScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class fadeOut : MonoBehaviour {
    public bool beginFade = false;
    public string loadScene = "hangar";

    private float startTime;

    void Update() {
        if (beginFade) {
            // Zero marks the fade as unstarted; started at 10 s, alpha is 0.5 at 12 s.
            if (startTime == 0) {
                startTime = Time.timeSinceLevelLoad;
            }

            if (Time.timeSinceLevelLoad - startTime < 4f) {
                GetComponentInChildren<Image>().color = new Color(0, 0, 0, ((Time.timeSinceLevelLoad - startTime) / 4));
            } else {
                SceneManager.LoadScene(loadScene);
            }
        }
    }
}
