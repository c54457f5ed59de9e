using UnityEngine;

public class scoreHolder : MonoBehaviour
{
    // The last flight's values are static so that they outlive the load of the gameEnd scene.
    private static float impulse;
    private static float fuel;
    private static float acceleration;

    public void setScore(float impulse, float fuel, float acceleration)
    {
        scoreHolder.impulse = impulse;
        scoreHolder.fuel = fuel;
        scoreHolder.acceleration = acceleration;
    }

    public float getImpulse()
    {
        return impulse;
    }

    public float getAcceleration()
    {
        return acceleration;
    }

    public float getFuel()
    {
        return fuel;
    }
}
