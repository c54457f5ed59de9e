using UnityEngine;
using UnityEngine.UI;

public class menuCursor : MonoBehaviour
{
    private RectTransform screenLocation;
    [SerializeField] public int displacementAmount = 100;
    private Vector2 localPosReset;

    // Start is called before the first frame update
    void Start()
    {
        localPosReset = GetComponent<RectTransform>().anchoredPosition;
    }

    // Update is called once per frame
    void Update()
    {
        screenLocation = GetComponent<RectTransform>();
        // Each frame the cursor is offset from its start position by the stick axes times
        // displacementAmount UI units, so releasing the stick returns it to the start.
        screenLocation.anchoredPosition = new Vector2(localPosReset.x + Input.GetAxis("Horizontal")*displacementAmount, localPosReset.y + Input.GetAxis("Vertical")*displacementAmount);
    }
}
