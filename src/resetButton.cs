using UnityEngine;

public class resetButton : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // Pressing Reset reloads the SampleScene once.
        if (Input.GetButtonDown("Reset")) {
            UnityEngine.SceneManagement.SceneManager.LoadScene("SampleScene");
        }
    }
}
