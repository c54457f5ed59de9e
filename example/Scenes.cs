// Builds in code the scenes that Unity would load from its scene files, with the objects that the scripts look up.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Each name maps to a builder that Engine.Load runs after clearing every object, so a scene is
    /// rebuilt from nothing on each load. Registering a name twice keeps the later builder. The
    /// five flight levels share one builder and differ only by the name passed in.
    /// </summary>
    public static void Register()
    {
        SceneManager.Register("hangar", Hangar);
        foreach (string level in new[] { "easyDay", "easyNight", "hardDay", "hardNight", "SampleScene" }) {
            // The foreach variable is fresh on each pass, so each lambda keeps its own level name
            // rather than the last one.
            SceneManager.Register(level, () => Flight(level));
        }
        SceneManager.Register("gameEnd", GameEnd);
    }

    /// <summary>
    /// Setting the parent after construction keeps the local pose in this stub, and a null parent
    /// leaves the object at the root. With no types given, the object carries only a Transform.
    /// </summary>
    static GameObject Child(string name, Transform parent, params Type[] components)
    {
        GameObject child = new GameObject(name, components);
        child.transform.parent = parent;
        return child;
    }

    static Sprite[] Sprites(params string[] names)
    {
        // Each Sprite is named after its string, and the menus reuse that name as the page name.
        return Array.ConvertAll(names, name => new Sprite(name));
    }

    /// <summary>
    /// The slider starts hidden at 1, the same value as the stub's default AudioListener.volume.
    /// </summary>
    static void VolumeSlider(Transform menu)
    {
        GameObject slider = Child("Volume Slider", menu, typeof(Slider));
        slider.GetComponent<Slider>().value = 1f;
        slider.SetActive(false);
    }

    /// <summary>
    /// The screen starts as opaque black, with alpha 1. The caller picks the fade-in script, and
    /// fadeOut is attached either way. The object is returned so that a flight scene can set the
    /// scene that fadeOut loads.
    /// </summary>
    static GameObject FadeScreen(Transform parent, Type fadeInScript)
    {
        GameObject fade = Child("fadeScreen", parent, typeof(Image), fadeInScript, typeof(fadeOut));
        fade.GetComponent<Image>().color = new Color(0, 0, 0, 1);
        return fade;
    }

    static void Hangar()
    {
        // There are six pages, in the order main, info, options, volume, time and levels.
        GameObject menu = new GameObject("menu", typeof(Image), typeof(MenuNavigation));
        menu.GetComponent<MenuNavigation>().importPages = Array.ConvertAll(Sprites("main", "info", "options", "volume", "time", "levels"),
            sprite => new MenuNavigation.Page { name = sprite.name, sprite = sprite });
        GameObject selection = Child("Selection Sprite", menu.transform, typeof(RectTransform), typeof(Image));
        selection.GetComponent<RectTransform>().anchoredPosition = new Vector2(120, -40);
        selection.GetComponent<Image>().sprite = new Sprite("selection");
        // The selection sprite starts hidden, at (120, -40).
        selection.SetActive(false);
        VolumeSlider(menu.transform);
        // The cursor is a root object of its own rather than a child of the menu.
        new GameObject("cursor", typeof(RectTransform), typeof(Image), typeof(menuCursor)).GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -20);
        // It is made last, so it is the last root that Screen prints.
        FadeScreen(null, typeof(fadeIn));
    }

    static void Flight(string level)
    {
        // Only names ending in "Night" are night levels, so "SampleScene" counts as day and gets
        // the DayNightController.
        bool day = !level.EndsWith("Night");
        new GameObject("Runway").transform.localScale = new Vector3(30, 1, 2000);
        GameObject sun = new GameObject("Sun", typeof(Light));
        if (day) {
            DayNightController clock = sun.AddComponent<DayNightController>();
            clock.Sun = sun.GetComponent<Light>();
            clock.skyGradient = new Gradient("sky");
            clock.Skybox = new Material("skybox");
        } else {
            // At night nothing drives the sun: it is tilted once and left dark at intensity 0.
            sun.transform.localRotation = Quaternion.Euler(-30, 170, 0);
            sun.GetComponent<Light>().intensity = 0f;
        }

        // The plane starts 100 units above the origin, with mass 2 and drag 0.1. With the stub
        // Rigidbody, velocity is scaled on each 0.02 s step by 1 - 0.1 * 0.02 = 0.998.
        GameObject plane = new GameObject("Plane", typeof(Rigidbody));
        plane.transform.position = new Vector3(0, 100, 0);
        Rigidbody body = plane.GetComponent<Rigidbody>();
        body.mass = 2f;
        body.drag = 0.1f;
        // This overload attaches the script as it was constructed, so the values its constructor
        // was given stay in place.
        planePhysics physics = plane.AddComponent(new planePhysics(1023f, 0f, false, true));
        physics.startingVelocity = new Vector3(0, 0, 20);
        physics.com = new Vector3(0, 0, 0.2f);
        physics.crashSounds = Array.ConvertAll(new[] { "crash1", "crash2", "crash3" }, name => new AudioClip(name));
        plane.AddComponent<scoreHolder>();
        plane.AddComponent<fpsCounter>();
        plane.AddComponent<FloatingOrigin>();
        plane.AddComponent<resetButton>();

        GameObject pause = Child("pauseMenu", plane.transform, typeof(Image), typeof(pauseControl));
        pause.GetComponent<pauseControl>().importPages = Array.ConvertAll(Sprites("main", "volume"),
            sprite => new pauseControl.Page { name = sprite.name, sprite = sprite });
        VolumeSlider(pause.transform);
        // The pause menu is hidden at start. While it is inactive, the stub Engine neither starts
        // nor updates its scripts, because it only looks at active objects.
        pause.SetActive(false);
        // SampleScene fades in with fadeControl and the other levels with fadeIn. Every flight
        // level's fadeOut leads to gameEnd.
        FadeScreen(plane.transform, level == "SampleScene" ? typeof(fadeControl) : typeof(fadeIn)).GetComponent<fadeOut>().loadScene = "gameEnd";

        Transform wheels = Child("Wheel Colliders", plane.transform).transform;
        // There is one wheel at the back and two at the front, each with a visible wheel 0.3 below
        // its collider. The host sets isGrounded on every WheelCollider before each frame.
        foreach ((string name, Vector3 at) in new[] { ("Back", new Vector3(0, -1, -4)), ("Left", new Vector3(-1.5f, -1.5f, 1)), ("Right", new Vector3(1.5f, -1.5f, 1)) }) {
            GameObject wheel = Child(name, wheels, typeof(WheelCollider));
            wheel.transform.localPosition = at;
            Child(name + " Wheel", wheel.transform, typeof(WheelAnimator)).transform.localPosition = new Vector3(0, -0.3f, 0);
        }

        // Each surface's forward axis is its hinge, along the wings.
        foreach ((string name, Vector3 at, string control, float gimbal) in new[] {
            ("Left Wing", new Vector3(-3, 0, 0), null, 0f), ("Right Wing", new Vector3(3, 0, 0), null, 0f),
            ("Left Aileron", new Vector3(-5, 0, -0.8f), "Horizontal", 10f), ("Right Aileron", new Vector3(5, 0, -0.8f), "Horizontal", -10f),
            ("Elevator", new Vector3(0, 0.5f, -5), "Vertical", 10f) }) {
            GameObject surface = Child(name, plane.transform);
            // The tag lets the surfaces be gathered with FindGameObjectsWithTag, which here
            // returns only active objects.
            surface.tag = "deflectionSurface";
            surface.transform.localPosition = at;
            // Turning 90 degrees about y sends local forward (0, 0, 1) to world (1, 0, 0), out
            // along the wings, so the z scale set next is the length along the hinge.
            surface.transform.localRotation = Quaternion.Euler(0, 90, 0);
            surface.transform.localScale = control == null ? new Vector3(1.5f, 0.1f, 5) : new Vector3(0.5f, 0.1f, 2);
            // The two wings have no control, so they get no UserControl.
            if (control != null) {
                UserControl controls = surface.AddComponent<UserControl>();
                controls.controlType = control;
                // The ailerons share the Horizontal axis, with gimbals of opposite sign, 10 and
                // -10. Only the elevator gets a trim, of 5.
                controls.gimbal = gimbal;
                controls.trim = control == "Vertical" ? 5f : 0f;
            }
        }

        Child("Altimeter Needle", plane.transform, typeof(AltimeterGuageRotation)).GetComponent<AltimeterGuageRotation>().rotationDivisor = 1000f;
        Child("Speedometer Needle", plane.transform, typeof(SpeedometerGuageRotation));
        Child("Fuel Needle", plane.transform, typeof(fuelNeedleRotation));
        Child("Navball", plane.transform, typeof(navballRotation));
        Child("Joystick", plane.transform, typeof(joystickAnimator)).GetComponent<joystickAnimator>().rotationAmount = 20f;
        Child("Propeller", plane.transform, typeof(PropAnimator)).transform.localPosition = new Vector3(0, 0, 3);
        Child("Camera", plane.transform, typeof(cameraControl)).transform.localPosition = new Vector3(0, 0.8f, -1);

        // planePhysics takes the fourth AudioSource as its crash sound.
        Child("Engine Sound", plane.transform, typeof(AudioSource), typeof(EngineSound)).GetComponent<AudioSource>().clip = new AudioClip("engine");
        Child("Wind Sound", plane.transform, typeof(AudioSource)).GetComponent<AudioSource>().clip = new AudioClip("wind");
        Child("Gear Sound", plane.transform, typeof(AudioSource)).GetComponent<AudioSource>().clip = new AudioClip("gear");
        // It gets no clip here; the crash clips are the three given in planePhysics.crashSounds.
        Child("Crash Sound", plane.transform, typeof(AudioSource));
    }

    static void GameEnd()
    {
        // scoreHolder keeps its values in static fields, so this new instance reads what the
        // flight stored before gameEnd was loaded.
        GameObject menu = new GameObject("endGameMenu", typeof(Image), typeof(endGameMenu), typeof(scoreHolder));
        menu.GetComponent<Image>().sprite = new Sprite("gameEnd");
        Child("flightData", menu.transform, typeof(Text));
        Child("damageData", menu.transform, typeof(Text));
        FadeScreen(null, typeof(fadeIn));
    }
}
