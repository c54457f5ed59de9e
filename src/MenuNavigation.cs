/*
 * Drives a single-image menu. Start builds a name-to-sprite table from importPages. Each frame,
 * Update reads the stick, classifies it as one of four directions and, on Submit, moves between
 * the "main", "options", "volume", "time", "info" and "levels" pages by showing that page's
 * sprite. The time page stores a day or night choice which, with left or right on the levels page,
 * picks the scene that fadeOut loads.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuNavigation : MonoBehaviour
{
    [System.Serializable]
    public struct Page {
        public string name;
        public Sprite sprite;
    }

    [SerializeField] public Page[] importPages;

    private Dictionary<string,Sprite> pages;
    private fadeOut transition;

    private Image currentImage;
    private string currentPage = "main";
    private Vector2 cursorPoint;
    private string inputDirection;

    private bool nightMode = false;

    private GameObject selectionSprite;
    private GameObject volumeSlider;
    private Slider sliderComponent;
    private Vector2 selectionSpritePos;

    private float setVolume;

    // Start is called before the first frame update
    void Start()
    {   
        pages = new Dictionary<string,Sprite>();

        // Names must be unique, since Dictionary.Add throws on a duplicate key, and every
        // reachable page must be listed or the pages[...] lookups throw.
        foreach(Page page in importPages) {
            pages.Add(page.name, page.sprite);
        }

        currentImage = GetComponent<Image>();
        currentImage.sprite = pages["main"];
    }

    // Update is called once per frame
    void Update()
    {   

        currentImage = GetComponent<Image>();
        
        transition = FindObjectOfType<fadeOut>();
        // Both children are found by name every frame, so they must exist under this object even
        // while inactive.
        selectionSprite = transform.Find("Selection Sprite").gameObject;
        volumeSlider = transform.Find("Volume Slider").gameObject;
        cursorPoint = new Vector2(Input.GetAxis("Horizontal"),Input.GetAxis("Vertical"));

        // Get Dpad input

        if (cursorPoint.magnitude >= 0.5) {
            // The stick is split into four 90-degree wedges: up when y is above |x|, down when y
            // is below -|x|, left when x is below -|y|, right when x is above |y|; exact diagonals
            // give "none". Example: (0.3, 0.6) has magnitude about 0.67 and y above |x|, so it is
            // "up".
            if (cursorPoint.x < cursorPoint.y && -cursorPoint.x < cursorPoint.y) {
                inputDirection = "up";
            } else if (cursorPoint.x > cursorPoint.y && -cursorPoint.x > cursorPoint.y) {
                inputDirection = "down";
            } else if (cursorPoint.x < cursorPoint.y && -cursorPoint.x > cursorPoint.y) {
                inputDirection = "left";
            } else if (cursorPoint.x > cursorPoint.y && -cursorPoint.x < cursorPoint.y) {
                inputDirection = "right";
            } else {
                inputDirection = "none";
            }
        } else {
            inputDirection = "none";
        }


        // Run only when Dpad is clicked
        if (Input.GetButtonDown("Submit")) {
            // With the stick centred, Submit changes nothing because inputDirection is "none".
            if (inputDirection == "down") {
                // Down on the main page quits; down from "info", "levels" or "options" falls to
                // the default and returns to "main".
                switch (currentPage) {
                    case "main":
                        Application.Quit();
                        break;
                    case "volume":
                        currentPage = "options";
                        volumeSlider.SetActive(false);
                        break;
                    case "time":
                        currentPage = "options";
                        selectionSprite.SetActive(false);
                        break;
                    default:
                        currentPage = "main";
                        break;
                }
            } else if (inputDirection == "up") {
                switch (currentPage) {
                    case "main":
                        currentPage = "info";
                        break;
                }
            } else if (inputDirection == "left") {
                switch (currentPage) {
                    case "main":
                        currentPage = "options";
                        break;
                    case "options":
                        currentPage = "volume";
                        volumeSlider.SetActive(true);
                        break;
                    case "time":
                        selectionSpritePos = selectionSprite.GetComponent<RectTransform>().anchoredPosition;
                        // Only the sign of the selection sprite's x changes, moving it to the left
                        // or right side; nightMode records the choice.
                        selectionSprite.GetComponent<RectTransform>().anchoredPosition = new Vector2( -Mathf.Abs(selectionSpritePos.x), selectionSpritePos.y);
                        nightMode = true;
                        break;
                    case "levels":
                        // Left on levels picks an easy scene and right a hard one, in the day or
                        // night variant from nightMode; beginFade hands the load to fadeOut.
                        if (nightMode) {
                            transition.loadScene = "easyNight";
                        } else {
                            transition.loadScene = "easyDay";
                        }
                        transition.beginFade = true;
                        break;
                }
            } else if (inputDirection == "right") {
                switch (currentPage) {
                    case "main":
                        currentPage = "levels";
                        break;
                    case "options":
                        currentPage = "time";
                        selectionSprite.SetActive(true);
                        break;
                    case "time":
                        selectionSpritePos = selectionSprite.GetComponent<RectTransform>().anchoredPosition;
                        selectionSprite.GetComponent<RectTransform>().anchoredPosition = new Vector2( Mathf.Abs(selectionSpritePos.x), selectionSpritePos.y);
                        nightMode = false;
                        break;
                    case "levels":
                        if (nightMode) {
                            transition.loadScene = "hardNight";
                        } else {
                            transition.loadScene = "hardDay";
                        }
                        transition.beginFade = true;
                        break;
                }
            }
            currentImage.sprite = pages[currentPage];

        }

        // Volume 
        if (currentPage == "volume") {
            // This runs every frame, not only on Submit, so holding left or right keeps changing
            // the volume.
            sliderComponent = volumeSlider.GetComponent<Slider>();

            if (inputDirection == "left") {
                // Each frame steps by 0.00390625 (1/256), clamped to [0, 1], so a full sweep takes
                // 256 held frames; the slider and AudioListener.volume stay equal.
                setVolume = Mathf.Max(0.0f, sliderComponent.value - 0.00390625f);
                sliderComponent.value = setVolume;
                AudioListener.volume = setVolume;

            } else if (inputDirection == "right") {
                setVolume = Mathf.Min(1f, sliderComponent.value + 0.00390625f);
                sliderComponent.value = setVolume;
                AudioListener.volume = setVolume;
            }
        }

    }
}
