using UnityEngine;

public class resetButton : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // Holding Reset reloads the SampleScene every frame while the button is down.
        if (Input.GetButton("Reset")) {
            UnityEngine.SceneManagement.SceneManager.LoadScene("SampleScene");
        }
    }
}
