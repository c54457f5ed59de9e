/*
 * Flies the easyDay scene frame by frame and checks each flight behaviour against values the tests
 * compute themselves. Covered are throttle and fuel, lift, surface deflection, gear, landing and
 * crash endings, pause menu, gauges, sound, sun, camera, floating origin, overlay and fades.
 * Several expectations assume 0.02 s per frame and a speed loss of 0.2% per frame. Ends are
 * checked by the fadeOut flag first and the loaded scene 205 frames later.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FlightTests : Game
{
    public FlightTests() : base("easyDay") { }

    /// <summary>
    /// These look the object up on every access, so they follow whatever scene is loaded.
    /// </summary>
    static planePhysics Plane => Get<planePhysics>();
    static Rigidbody Body => Get<Rigidbody>();
    static fadeOut Fade => Get<fadeOut>();

    [Fact]
    public void ThrottleEasesTowardTheStickPushesForwardAndBurnsFuel()
    {
        Step("200 Throttle=1");
        float speed = Body.velocity.magnitude, throttle = 0f, fuel = 1023f;
        // The model: each frame the throttle moves 1% of the way to the stick, and fuel drops by
        // throttle/8. After 200 frames the throttle is 1 − 0.99^200 ≈ 0.866.
        for (int i = 0; i < 200; i++) {
            throttle = 0.99f * throttle + 0.01f;
            fuel -= throttle * 0.125f;
        }
        Near(throttle, Plane.throttle);
        Near(fuel, Plane.fuel, 0.01f);
        Step("50 Throttle=1");
        Assert.True(Body.velocity.magnitude > speed);
    }

    [Fact]
    public void WithNoFuelThereIsNoThrust()
    {
        Plane.fuel = 0f;
        Step("10 Throttle=1");
        Assert.Equal(0f, Plane.throttle);
        // With no thrust, only the 0.2% loss per frame acts on the starting 20, giving 20·0.998^10
        // ≈ 19.60.
        Near(20f * System.MathF.Pow(0.998f, 10), Body.velocity.magnitude);
    }

    [Fact]
    public void ASurfaceThatMeetsTheAirPushesTheBodyAlongItsDownAxis()
    {
        Step("");
        // Drag is zeroed so that the velocity change over the next step comes from the tilted wing
        // alone.
        Body.drag = 0f;
        Transform wing = Part("Left Wing");
        wing.RotateAround(wing.position, wing.forward, 10f);
        Vector3 before = Body.velocity;
        Step("");
        // Force is the cosine between travel and the wing's up axis, times speed squared, times
        // the wing's x and z scale. It acts along the wing's down axis for one 0.02 s step, scaled
        // by 1/mass.
        float push = Vector3.Dot(before.normalized, wing.up) * before.magnitude * before.magnitude * wing.localScale.x * wing.localScale.z;
        Near(before + wing.rotation * Vector3.down * push * (0.02f / Body.mass), Body.velocity);
    }

    [Fact]
    public void SurfacesDeflectByGimbalTimesStickPlusTrimTimesTrimAxisPlusBaseTrim()
    {
        Part("Elevator").GetComponent<UserControl>().baseTrim = 2f;
        Step("Vertical=0.5 Horizontal=1 gTrim=1");
        // 10·0.5 + 5·1 + 2 = 12 degrees about z, on top of the surface's fixed 90 degrees about y.
        Same(Quaternion.Euler(0, 90, 10f * 0.5f + 5f * 1f + 2f), Part("Elevator").localRotation);
        Same(Quaternion.Euler(0, 90, -10f), Part("Right Aileron").localRotation);
    }

    [Fact]
    public void GearTogglesTheGear()
    {
        Step("Gear");
        Assert.False(Plane.gearDown);
        Step("Gear");
        Assert.True(Plane.gearDown);
    }

    [Fact]
    public void BackWheelDownAtTenOrLessLandsKeepsTheScoreAndLoadsGameEnd()
    {
        Step("ground");
        Assert.False(Fade.beginFade);
        // The first ground contact, at speed, must not end the flight. After 400 frames of
        // slowing, the speed must be 10 or less.
        Step("400");
        Assert.True(Body.velocity.magnitude <= 10f);
        Step("ground");
        Assert.True(Fade.beginFade);
        Assert.Equal(Plane.fuel, Get<scoreHolder>().getFuel());
        Step("205");
        Assert.Equal("gameEnd", Engine.scene);
    }

    [Fact]
    public void AHitCrashesPlaysASoundAtTheContactAndEndsOnceStopped()
    {
        Step("");
        Vector3 contact = Part("Plane").position, runway = Part("Runway").position;
        Step("hit=500");
        Assert.True(Plane.crashed);
        Assert.Equal(0f, Plane.thrustMultiplier);
        AudioSource crash = Part("Crash Sound").GetComponent<AudioSource>();
        Assert.True(crash.isPlaying);
        Assert.Contains(crash.clip, Plane.crashSounds);
        // The ground moves instead of the plane, so the contact point is shifted by the runway's
        // movement since the hit.
        Near(contact - (runway - Part("Runway").position), crash.transform.position);
        Step("hit=0.5");
        Step("hit=300");
        Step("300");
        Assert.True(Fade.beginFade);
        Step("205");
        Assert.Equal("gameEnd", Engine.scene);
        // 800 is 500 + 300, so the 0.5 hit is expected not to count.
        Assert.Equal(800f, Get<scoreHolder>().getImpulse());
    }

    [Fact]
    public void ACrashedPlaneStillMovingEndsTheFlightAfterTenSeconds()
    {
        Step("hit=500");
        Body.drag = 0f;
        // At 0.02 s per frame, 480 frames is 9.6 s and 510 is 10.2 s, which brackets the
        // ten-second limit.
        Step("480");
        Assert.False(Fade.beginFade);
        Step("30");
        Assert.True(Fade.beginFade);
    }

    [Fact]
    public void EscapePausesAndTheMenuResumesSetsTheVolumeOrFreezesAndLeaves()
    {
        Step("Escape");
        Step("");
        // Pausing slows time to 0.01 rather than stopping it.
        Assert.Equal(0.01f, Time.timeScale);
        Step("Horizontal=-1 Submit");
        Assert.NotNull(Part("Volume Slider"));
        // One frame of left on the volume page lowers the volume by 1/256.
        Near(1f - 1f / 256f, AudioListener.volume);
        Step("Vertical=-1 Submit");
        Assert.Null(Part("Volume Slider"));
        Step("Horizontal=-1 Submit");
        Assert.NotNull(Part("Volume Slider"));
        Step("Vertical=-1 Submit");
        // The first down closes the volume page and the second resumes, restoring time scale 1 and
        // removing the menu.
        Step("Vertical=-1 Submit");
        Step("");
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(Part("pauseMenu"));
        Step("Escape");
        Step("Horizontal=1 Submit");
        // Right in the pause menu freezes the body. The runway then stops shifting, and the hangar
        // loads after the fade.
        Assert.Equal(RigidbodyConstraints.FreezeAll, Body.constraints);
        Vector3 runway = Part("Runway").position;
        Step("10");
        Assert.Equal(runway, Part("Runway").position);
        Step("200");
        Assert.Equal("hangar", Engine.scene);
    }

    [Fact]
    public void NeedlesFollowHeightSpeedAndFuelAndTheNavballHoldsItsPose()
    {
        Step("20 Throttle=1");
        // The altimeter turns once per 1000 units of height. The speedometer turns −1.5° per unit
        // of speed. The fuel needle runs from −45° when empty to −315° at 1023.
        Same(Quaternion.Euler(Part("Altimeter Needle").position.y * -360f / 1000f, 0, 0), Part("Altimeter Needle").localRotation);
        Same(Quaternion.Euler(Body.velocity.magnitude * -1.5f, 0, 0), Part("Speedometer Needle").localRotation);
        Same(Quaternion.Euler(-Plane.fuel / 1023f * 270f - 45f, 0, 0), Part("Fuel Needle").localRotation);
        Transform plane = Part("Plane");
        plane.rotation = Quaternion.Euler(10, 30, 0);
        Step("");
        Same(Quaternion.AngleAxis(180, plane.right) * Quaternion.AngleAxis(180, plane.up) * new Quaternion(1, 0, 0, 0), Part("Navball").rotation);
    }

    [Fact]
    public void StickModelTiltsPropellerSpinsUntilACrashAndWheelsFollowTheirColliders()
    {
        Step("Horizontal=1 Vertical=0.5");
        Same(Quaternion.AngleAxis(10, Vector3.right) * Quaternion.AngleAxis(-20, Vector3.forward), Part("Joystick").localRotation);
        Near(Part("Back").position, Part("Back Wheel").position);
        Transform propeller = Part("Propeller");
        float spin = propeller.localEulerAngles.z;
        Step("");
        // The propeller advances by speed/8 + 10 degrees per frame while flying, and is expected
        // to stop after a crash.
        Near(spin + Body.velocity.magnitude / 8f + 10f, propeller.localEulerAngles.z, 0.01f);
        Step("hit=500");
        spin = propeller.localEulerAngles.z;
        Step("5");
        Assert.Equal(spin, propeller.localEulerAngles.z);
    }

    [Fact]
    public void EngineSoundFollowsTheThrottleAfterOneSecond()
    {
        AudioSource engine = Part("Engine Sound").GetComponent<AudioSource>();
        // 49 frames is just under one second at 0.02 s, so the pitch is still 1. After 54 frames,
        // pitch is throttle + 0.5 and volume is throttle/2 + 0.5.
        Step("49 Throttle=1");
        Assert.Equal(1f, engine.pitch);
        Step("5 Throttle=1");
        Near(Plane.throttle + 0.5f, engine.pitch);
        Near(Plane.throttle / 2f + 0.5f, engine.volume);
    }

    [Fact]
    public void SunStartsAtNoonTurnsWithTheTimeAndFadesAtDawnAndDusk()
    {
        DayNightController clock = Get<DayNightController>();
        Light sun = Part("Sun").GetComponent<Light>();
        Step("");
        // Time of day starts at 0.5 and gains 0.02/120 per frame, a full day per 120 s. The sun's
        // x angle is time·360 − 90, so 0.5 gives 90.
        Near(0.5f + 0.02f / 120f, clock.currentTimeOfDay, 0.00001f);
        Same(Quaternion.Euler(90, 170, 0), sun.transform.localRotation);
        Assert.Equal(1f, sun.intensity);
        clock.currentTimeOfDay = 0.24f;
        Step("");
        Same(Quaternion.Euler(0.24f * 360f - 90f, 170, 0), sun.transform.localRotation);
        // Intensity is about 0.5 at 0.24 and 0.74 and drops to 0 at 0.75.
        Near(0.5f, sun.intensity, 0.01f);
        clock.currentTimeOfDay = 0.74f;
        Step("");
        Near(0.5f, sun.intensity, 0.01f);
        clock.currentTimeOfDay = 0.75f;
        Step("");
        Assert.Equal(0f, sun.intensity);
        // Reaching 0.75 is expected to wrap the clock back to 0.2 before the frame's advance.
        Near(0.2f + 0.02f / 120f, clock.currentTimeOfDay, 0.00001f);
    }

    [Fact]
    public void WithoutAHeadsetTheCameraSitsAtHeightOneAndTheMouseTurnsIt()
    {
        Step("Mouse_X=2 Mouse_Y=1");
        Transform camera = Part("Camera");
        Near(new Vector3(0, 1, -1), camera.localPosition);
        // Mouse X yaws the camera and mouse Y pitches it with opposite sign: a move of (2, 1)
        // gives Euler(−1, 2, 0).
        Same(Quaternion.Euler(-1, 2, 0), camera.localRotation);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.False(Cursor.visible);
    }

    [Fact]
    public void FloatingOriginKeepsThePlaneAtXZZeroAndShiftsTheGround()
    {
        Step("10");
        Assert.Equal((0f, 0f), (Part("Plane").position.x, Part("Plane").position.z));
        Near(100f, Part("Plane").position.y);
        float travelled = 0f;
        for (int i = 1; i <= 10; i++) {
            // The runway should move back by the summed per-frame travel 20·0.998^i·0.02 for i =
            // 1..10, about 3.96 units.
            travelled += 20f * System.MathF.Pow(0.998f, i) * 0.02f;
        }
        Near(-travelled, Part("Runway").position.z);
    }

    [Fact]
    public void OverlayDrawsFrameRateSpeedAndCentreOfMassAndCapsTheFrameRate()
    {
        Step("2");
        string plane = System.Array.Find(Engine.Screen().Split('\n'), line => line.StartsWith("Plane "));
        // The "Plane" line of the screen dump must end with the labels for frame rate 50, speed
        // and centre of mass.
        Assert.EndsWith($" label=\"50\" label=\"{Body.velocity.magnitude}\" label=\"{Body.centerOfMass}\"", plane);
        Assert.Equal(90, Application.targetFrameRate);
    }

    [Fact]
    public void PressingResetLoadsSampleScene()
    {
        Step("Reset");
        Assert.Equal("SampleScene", Engine.scene);
    }

    [Fact]
    public void FadeControlFadesInAndItsFadeOutFadesToBlackAndLoadsGameEnd()
    {
        Engine.Load("SampleScene");
        Image fade = Part("fadeScreen").GetComponent<Image>();
        Step("100");
        // The fade is half gone after 100 frames and clear by 210. After fadeOut, it is half black
        // after 100 frames and loads gameEnd by 205.
        Near(0.5f, fade.color.a);
        Step("110");
        Assert.Equal(0f, fade.color.a);
        Get<fadeControl>().fadeOut();
        Step("100");
        Near(0.5f, fade.color.a);
        Step("105");
        Assert.Equal("gameEnd", Engine.scene);
    }
}
