using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's stand-in is one static host, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts with no prefs and plays the game through the start's own scene table.
public abstract class GameTest {
    protected GameTest() {
        PlayerPrefs.DeleteAll();
    }

    // Runs the start on these commands, one a line, and returns what it printed.
    protected static string Play(string commands) {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try {
            Program.Run(new StringReader(commands));
        } finally {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    protected static void Frames(int count) {
        for (int i = 0; i < count; i++) Host.Frame();
    }

    protected static T Find<T>(string name) where T : Component {
        return GameObject.Find(name).GetComponent<T>();
    }

    // What the last frame drew with this text.
    protected static Drawn Drawn(string text) {
        return Host.drawn.Find(element => element.text == text);
    }

    protected static Drawn Drawn(Rect rect) {
        return Host.drawn.Find(element => element.rect.ToString() == rect.ToString());
    }
}
