/*
 * Fades a child image from black to clear over the first four seconds after load (alpha 1 - t/4,
 * half at 2 s), then, once fadeOut() is called, darkens it over four seconds and loads "gameEnd".
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class fadeControl : MonoBehaviour
{   
    private bool beginFadeout;
    private float startTime;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {   
        if (Time.timeSinceLevelLoad < 3.9f) {
            GetComponentInChildren<Image>().color = new Color(0, 0, 0, (1- Time.timeSinceLevelLoad / 4));
        } else if (Time.timeSinceLevelLoad < 4f) {
            GetComponentInChildren<Image>().color = new Color(0, 0, 0, (0f));
        } else {
            if (beginFadeout) {
                // Elapsed time counts from the fadeOut() call, but this branch only runs after the
                // first four seconds.
                if (Time.timeSinceLevelLoad - startTime < 4f) {
                    GetComponentInChildren<Image>().color = new Color(0, 0, 0, ((Time.timeSinceLevelLoad - startTime) / 4));
                } else {
                    SceneManager.LoadScene("gameEnd");
                }
            }
        }

    }

    public void fadeOut() {
        beginFadeout = true;
        startTime = Time.timeSinceLevelLoad;
    }
}
