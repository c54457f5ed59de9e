// The example host: it does Unity's part for src/. It registers the scenes built in code, loads the first, then
// reads input from stdin a step a line, runs that step's frames and prints the screen after each step.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        Run(args.Length > 0 ? args[0] : "hangar", Console.In, Console.Out);
    }

    public static void Run(string scene, TextReader input, TextWriter output)
    {
        Scenes.Register();
        Engine.Load(scene);
        output.Write(Engine.Screen());
        string line;
        while (!Engine.quit && (line = input.ReadLine()) != null) {
            Step(line);
            output.Write(Engine.Screen());
        }
        if (Engine.quit) {
            output.WriteLine("The game quit.");
        }
    }

    // A step is "[FRAMES] TOKEN...": the frames run with the tokens held, and nothing else held.
    public static void Step(string line)
    {
        List<string> tokens = new List<string>(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
        int frames = 1;
        if (tokens.Count > 0 && int.TryParse(tokens[0], out int count)) {
            frames = count;
            tokens.RemoveAt(0);
        }
        Dictionary<string, float> axes = new Dictionary<string, float>();
        List<string> buttons = new List<string>();
        bool ground = false;
        foreach (string token in tokens) {
            string[] pair = token.Split('=');
            if (token == "ground") {
                ground = true;
            } else if (pair[0] == "hit") {
                // A collision straight up, at the body's position.
                foreach (Rigidbody body in GameObject.FindObjectsOfType(typeof(Rigidbody))) {
                    body.Collide(new Collision(Vector3.up * Number(pair[1]), body.transform.position));
                }
            } else if (pair.Length == 2) {
                axes[pair[0].Replace('_', ' ')] = Number(pair[1]);
            } else {
                buttons.Add(token);
            }
        }
        Input.Hold(axes, buttons);
        for (int i = 0; i < frames && !Engine.quit; i++) {
            foreach (WheelCollider wheel in GameObject.FindObjectsOfType(typeof(WheelCollider))) {
                wheel.isGrounded = ground;
            }
            Engine.Frame();
        }
    }

    static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }
}
