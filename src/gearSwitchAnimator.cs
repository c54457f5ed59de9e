using UnityEngine;

// Doesn't do anything; there is no lever for the landing gear since it makes no sense ergonomically
public class gearSwitchAnimator : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
