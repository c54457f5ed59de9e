/*
 * Drives an easyDay flight to the gameEnd scene and checks the report texts, then the path back to
 * the hangar. Expected strings are built from the scoreHolder's recorded values, so they follow
 * whatever the flight produced.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EndTests : Game
{
    public EndTests() : base("easyDay") { }

    static string Shown(string name) => Part(name).GetComponent<Text>().text;

    [Fact]
    public void ReportShowsTheLastFlightsImpulseAccelerationFuelDamageAndScore()
    {
        Step("50 Throttle=1");
        Step("hit=1000");
        Step("600");
        Assert.Equal("gameEnd", Engine.scene);
        scoreHolder flight = Get<scoreHolder>();
        // The report shows the stored acceleration divided by 5000. The cost is 1000·sqrt of that
        // plus 563, so an acceleration of 4 gives 2563.
        float acceleration = flight.getAcceleration() / 5000, fuel = flight.getFuel();
        Assert.True(acceleration > 0f && fuel < 1023f);
        int cost = Mathf.RoundToInt(1000f * Mathf.Sqrt(acceleration)) + 563;
        Assert.Equal($"Flight Data:\nPeak Collision Impulse:\n 1000 kg * m/s\nPeak Acceleration:\n {Mathf.Round(acceleration)} m/s^2\nFuel Remaining:\n {Mathf.Round(fuel)} u", Shown("flightData"));
        Assert.Equal($"Total Damage:\n ${cost}.00\n\nComposite Score:\n {Mathf.RoundToInt(1000f * fuel + (1f / cost) * 8192)}", Shown("damageData"));
    }

    [Fact]
    public void ACostOverFiftyThousandShowsTotaledAndStillTheScore()
    {
        Get<scoreHolder>().setScore(100000f, 10f, 5000f);
        Engine.Load("gameEnd");
        Step("");
        Assert.Equal("Total Damage:\n N/A (Totaled)\n\nComposite Score:\n 10000", Shown("damageData"));
    }

    [Fact]
    public void DownWithSubmitFadesBackToTheHangarAndNoOtherDirectionDoes()
    {
        Engine.Load("gameEnd");
        // None of these inputs may start the fade, including down at only -0.4.
        foreach (string step in new[] { "Submit", "Horizontal=1 Submit", "Vertical=1 Submit", "Horizontal=-1 Submit", "Vertical=-0.4 Submit" }) {
            Step(step);
        }
        Assert.False(Get<fadeOut>().beginFade);
        Step("Vertical=-1 Submit");
        Step("205");
        Assert.Equal("hangar", Engine.scene);
    }
}
