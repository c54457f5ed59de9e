using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class fadeIn : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The alpha drops linearly from 1; at 3.9 s it is set to 0 and the script disables itself,
        // so it runs once per scene load.
        if (Time.timeSinceLevelLoad < 3.9f) {
            GetComponentInChildren<Image>().color = new Color(0, 0, 0, (1- Time.timeSinceLevelLoad / 4));
        } else {
            GetComponentInChildren<Image>().color = new Color(0, 0, 0, (0f));
            this.enabled = false;
        }   

    }
}
