/*
 * Runs the hangar menu scene and checks the fade-in and stick-plus-Submit navigation between the
 * pages. It also checks the volume and time pages, level choice by fade to the chosen scene,
 * quitting through Program.Run, and the cursor. The current page is read from the sprite name on
 * the "menu" image.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HangarTests : Game
{
    public HangarTests() : base("hangar") { }

    static string Page => Part("menu").GetComponent<Image>().sprite.name;

    [Fact]
    public void FadesInFromBlackOverFourSecondsThenTurnsItselfOff()
    {
        Image fade = Part("fadeScreen").GetComponent<Image>();
        // 100 frames at 0.02 s is 2 s, half of the four-second fade. By 205 frames the fade is
        // clear and the fadeIn component has turned itself off.
        Step("100");
        Near(0.5f, fade.color.a);
        Assert.True(Get<fadeIn>().enabled);
        Step("105");
        Assert.Equal(0f, fade.color.a);
        Assert.False(Get<fadeIn>().enabled);
    }

    [Fact]
    public void StickWithSubmitOpensEachPageAndDownGoesBack()
    {
        Step("Vertical=1 Submit");
        Assert.Equal("info", Page);
        Step("Vertical=-1 Submit");
        Assert.Equal("main", Page);
        Step("Horizontal=-1 Submit");
        Assert.Equal("options", Page);
        Step("Vertical=-1 Submit");
        Step("Horizontal=1 Submit");
        Assert.Equal("levels", Page);
    }

    [Fact]
    public void SubmitWithTheStickNearTheMiddleChangesNothing()
    {
        Step("Submit");
        // Stick values of ±0.3 count as centred, so Submit does nothing.
        Step("Horizontal=0.3 Vertical=-0.3 Submit");
        Assert.Equal("main", Page);
        Assert.False(Engine.quit);
    }

    [Fact]
    public void VolumePageMovesSliderAndVolumeByAStepAFrameWithinZeroToOne()
    {
        Step("Horizontal=-1 Submit");
        Step("Horizontal=-1 Submit");
        Assert.Equal("volume", Page);
        Slider slider = Part("Volume Slider").GetComponent<Slider>();
        Step("9 Horizontal=-1");
        // The expected value is 1 − 10/256 ≈ 0.961. The next 20 frames of right clamp the volume
        // at 1, and 300 frames of left clamp it at 0.
        Near(1f - 10f / 256f, slider.value, 0.0001f);
        Assert.Equal(slider.value, AudioListener.volume);
        Step("20 Horizontal=1");
        Assert.Equal(1f, AudioListener.volume);
        Step("300 Horizontal=-1");
        Assert.Equal(0f, AudioListener.volume);
        Step("Vertical=-1 Submit");
        Assert.Equal("options", Page);
        Assert.Null(Part("Volume Slider"));
    }

    [Fact]
    public void TimePageMovesTheSelectionLeftForNightAndRightForDay()
    {
        Step("Horizontal=-1 Submit");
        Step("Horizontal=1 Submit");
        Assert.Equal("time", Page);
        RectTransform selection = Part("Selection Sprite").GetComponent<RectTransform>();
        Step("Horizontal=-1 Submit");
        // Night puts the selection at x = −120 and day at +120.
        Assert.Equal(-120f, selection.anchoredPosition.x);
        Step("Horizontal=1 Submit");
        Assert.Equal(120f, selection.anchoredPosition.x);
        Step("Vertical=-1 Submit");
        Assert.Null(Part("Selection Sprite"));
    }

    [Fact]
    public void LeftOnLevelsFadesToBlackOverFourSecondsThenLoadsEasyDay()
    {
        Step("Horizontal=1 Submit");
        Step("Horizontal=-1 Submit");
        Image fade = Part("fadeScreen").GetComponent<Image>();
        Step("100");
        Near(0.5f, fade.color.a);
        Assert.Equal("hangar", Engine.scene);
        Step("105");
        Assert.Equal("easyDay", Engine.scene);
    }

    [Fact]
    public void NightChosenThenRightOnLevelsLoadsHardNight()
    {
        // Path: options, time, night, back to options, back to main, levels, right for the second
        // level, then 205 frames of fade.
        foreach (string step in new[] { "Horizontal=-1 Submit", "Horizontal=1 Submit", "Horizontal=-1 Submit", "Vertical=-1 Submit", "Vertical=-1 Submit", "Horizontal=1 Submit", "Horizontal=1 Submit", "205" }) {
            Step(step);
        }
        Assert.Equal("hardNight", Engine.scene);
    }

    [Fact]
    public void DownWithSubmitOnMainEndsTheProgram()
    {
        StringWriter output = new StringWriter();
        Program.Run("hangar", new StringReader("Vertical=-1 Submit\nHorizontal=1 Submit\n"), output);
        Assert.EndsWith("The game quit.\n", output.ToString());
        // Two "scene=hangar" occurrences are expected, one per input line, before the quit message
        // ends the output.
        Assert.Equal(2, output.ToString().Split("scene=hangar").Length - 1);
    }

    [Fact]
    public void CursorSitsAtRestPlusTheStickTimesAHundred()
    {
        RectTransform cursor = Part("cursor").GetComponent<RectTransform>();
        Step("Horizontal=0.5 Vertical=-1");
        // The cursor rests at (0, −20) and moves by the stick times 100: 0.5 gives 50 and −1 gives
        // −120.
        Assert.Equal((50f, -120f), (cursor.anchoredPosition.x, cursor.anchoredPosition.y));
        Step("");
        Assert.Equal((0f, -20f), (cursor.anchoredPosition.x, cursor.anchoredPosition.y));
    }
}
