/*
 * The start: loads scene 0 and reads commands from standard input, one a line.
 *   tap X Y     a tap at X,Y of the 960x640 screen (a GUI click and a touch), then one frame
 *   hold X Y N  a touch held at X,Y for N frames
 *   key K N     key K (w, a, s, d, up, down, left, right) held for N frames
 *   wait N      N frames with no input
 *   screen      one frame with no input, then what it drew, one element a line
 *   objects     each object of the scene with its position, and its velocity where it has a body
 * At the end of its input it saves the prefs and ends.
 */
using System;
using System.IO;
using UnityEngine;

public static class Program {
    public static void Main() {
        Run(Console.In);
    }

    public static void Run(TextReader input) {
        Host.scenes = Scenes.Build;
        Host.sceneLoaded = index => Console.WriteLine("scene " + index);
        Host.quit = false;
        Host.LoadLevel(0);
        string line;
        while (!Host.quit && (line = input.ReadLine()) != null) {
            string[] word = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (word.Length == 0) continue;
            switch (word[0]) {
                case "tap":
                    Host.Tap(float.Parse(word[1]), float.Parse(word[2]));
                    break;
                case "hold":
                    for (int i = 0; i < int.Parse(word[3]) && !Host.quit; i++) {
                        Host.touches.Add(new Vector2(float.Parse(word[1]), Screen.height - float.Parse(word[2])));
                        Host.Frame();
                    }
                    break;
                case "key":
                    for (int i = 0; i < int.Parse(word[2]) && !Host.quit; i++) {
                        Host.keys.Add(word[1]);
                        Host.Frame();
                    }
                    break;
                case "wait":
                    for (int i = 0; i < int.Parse(word[1]) && !Host.quit; i++) Host.Frame();
                    break;
                case "screen":
                    Host.Frame();
                    foreach (Drawn element in Host.drawn) Console.WriteLine(element);
                    break;
                case "objects":
                    foreach (GameObject go in Host.objects) {
                        Rigidbody body = go.rigidbody;
                        Console.WriteLine(go.name + " " + go.transform.position + (body != null ? " velocity " + body.velocity : ""));
                    }
                    break;
                default:
                    Console.WriteLine("unknown command: " + line);
                    break;
            }
        }
        PlayerPrefs.Save();
    }
}
