/*
 * Runs the in-flight pause menu. While gamePaused is true, it slows time and reads the stick as
 * one of four directions; on Submit it resumes, opens the volume page or returns to the hangar
 * scene. When not paused, it restores normal time and hides the pauseMenu object. Pages are
 * sprites looked up by name from importPages, and planePhysics sets gamePaused when Escape is
 * pressed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class pauseControl : MonoBehaviour {
    [System.Serializable]
    public struct Page {
        public string name;
        public Sprite sprite;
    }

    [SerializeField] public Page[] importPages;
    public bool gamePaused;

    private Dictionary<string,Sprite> pages;
    private fadeOut transition;

    private Image currentImage;
    private string currentPage = "main";
    private Vector2 cursorPoint;
    private string inputDirection;

    private GameObject volumeSlider;
    private Slider sliderComponent;
    private Vector2 selectionSpritePos;

    private float setVolume;

    // Start is called before the first frame update
    void Start() {
        // Names must be unique for Dictionary.Add, and "main" and "volume" must be present for the
        // lookups below.
        pages = new Dictionary<string,Sprite>();

        foreach(Page page in importPages) {
            pages.Add(page.name, page.sprite);
        }

        currentImage = GetComponent<Image>();
        currentImage.sprite = pages["main"];
    }

    // Update is called once per frame
    void Update() {
        if (gamePaused) {
            // Time is slowed to 1% rather than stopped, so physics and time-based fades still
            // advance slowly while paused.
            Time.timeScale = 0.01f;
            currentImage = GetComponent<Image>();

            transition = FindObjectOfType<fadeOut>();
            volumeSlider = transform.Find("Volume Slider").gameObject;
            cursorPoint = new Vector2(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));

            // Get Dpad input

            if (cursorPoint.magnitude >= 0.5) {
                // Same four-wedge split as the main menu: up when y is above |x|, down when below
                // -|x|, left and right when x is beyond |y|; below magnitude 0.5 or on an exact
                // diagonal it is "none".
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
                if (inputDirection == "down") {
                    switch (currentPage) {
                        case "main":
                            // Down on main resumes; the next frame takes the else branch,
                            // restoring the time scale and hiding the menu.
                            gamePaused = false;
                            break;
                        case "volume":
                            currentPage = "main";
                            volumeSlider.SetActive(false);
                            break;
                    }
                } else if (inputDirection == "left") {
                    switch (currentPage) {
                        case "main":
                            currentPage = "volume";
                            volumeSlider.SetActive(true);
                            break;
                    }
                } else if (inputDirection == "right") {
                    switch (currentPage) {
                        case "main":
                            // Returning to the hangar freezes the plane's rigidbody so it stays
                            // still during the four-second fade, and unpausing lets that fade run
                            // at normal speed.
                            GameObject.Find("fadeScreen").GetComponent<fadeOut>().loadScene = "hangar";
                            GameObject.Find("fadeScreen").GetComponent<fadeOut>().beginFade = true;
                            gameObject.GetComponentInParent<Rigidbody>().freezeRotation = true;
                            gameObject.GetComponentInParent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                            gamePaused = false;
                            break;
                    }
                }
                currentImage.sprite = pages[currentPage];

            }
            // Volume 
            if (currentPage == "volume") {
                sliderComponent = volumeSlider.GetComponent<Slider>();

                // Holding left or right on the volume page changes the volume every frame by
                // 1/256, clamped to [0, 1], whether or not Submit is pressed.
                if (inputDirection == "left") {
                    setVolume = Mathf.Max(0.0f, sliderComponent.value - 0.00390625f);
                    sliderComponent.value = setVolume;
                    AudioListener.volume = setVolume;
                } else if (inputDirection == "right") {
                    setVolume = Mathf.Min(1f, sliderComponent.value + 0.00390625f);
                    sliderComponent.value = setVolume;
                    AudioListener.volume = setVolume;
                }
            }
        } else {
            Time.timeScale = 1f;
            // GameObject.Find only finds active objects, and planePhysics re-activates pauseMenu
            // when Escape is pressed.
            GameObject.Find("pauseMenu").SetActive(false);
        }
    }
}
