/*
 * Taps through the title, settings, links, shed and info screens. It checks the printed scene
 * loads, page opens and quit, along with the prefs, audio volumes, camera moves and drawn widgets
 * that result. Each Play call starts again from scene 0. One test also runs the built program
 * twice as a separate process in a fresh temporary directory, so the second run can only see what
 * the first one saved.
 */
using System;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

public class ScreenTests : GameTest {
    [Fact]
    public void TitleButtonsLoadTheirScreensOpenPagesAndQuit() {
        // Each tap is paired by position with the scene index it must load.
        string[] taps = { "750 50", "750 150", "750 250", "30 530", "30 460", "30 380" };
        int[] scenes = { 2, 3, 5, 4, 6, 7 };
        for (int i = 0; i < taps.Length; i++) {
            Assert.Equal("scene 0\nscene " + scenes[i] + "\n", Play("tap " + taps[i] + "\n"));
        }
        Assert.Equal("scene 0\nopen https://social.example/studio\nopen https://store.example/developer?id=Studio\n", Play("tap 30 600\ntap 110 600\n"));
        // EXIT ends the run: the PLAY after it is never read.
        Assert.Equal("scene 0\nquit\n", Play("tap 750 350\ntap 750 50\n"));
    }

    [Fact]
    public void TitleMutesBySavedPrefsArmsTheAdAndHoversTheLander() {
        // Volume starts at 1, so reading 0 afterwards shows the title muted it from the saved
        // prefs.
        AudioListener.volume = 1;
        PlayerPrefs.SetInt("music", 0);
        PlayerPrefs.SetInt("sound", 0);
        Play("wait 100\n");
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(0, Find<AudioSource>("Menu").volume);
        // Simply showing the title saves showAds as 1.
        Assert.Equal(1, PlayerPrefs.GetInt("showAds", 0));
        Assert.True(Find<ParticleSystem>("BottomThruster").isPlaying);
        // After 100 frames the lander must still be within half a unit of y = 0.
        Assert.InRange(GameObject.Find("Lander").transform.position.y, -0.5f, 0.5f);
    }

    // Runs the built start as a program of its own in dir, as a user would.
    static string Run(string dir, string commands) {
        // The working directory is the fresh temporary directory given by the test.
        ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll")) {
            WorkingDirectory = dir, RedirectStandardInput = true, RedirectStandardOutput = true
        };
        using (Process program = Process.Start(start)) {
            program.StandardInput.Write(commands);
            // Closing input marks the end of the commands.
            program.StandardInput.Close();
            // Output is read to the end before waiting, so a full output pipe cannot stall the
            // child while the test waits on it.
            string output = program.StandardOutput.ReadToEnd();
            program.WaitForExit();
            return output;
        }
    }

    [Fact]
    public void SettingsAreKeptForTheNextRun() {
        string dir = Directory.CreateTempSubdirectory().FullName;
        // Music, sound and camera are each toggled once, then exit returns to the title.
        Assert.Equal("scene 0\nscene 4\nscene 0\n", Run(dir, "tap 30 530\ntap 500 200\ntap 500 300\ntap 600 400\ntap 920 20\n"));
        string next = Run(dir, "tap 30 530\nscreen\n");
        Assert.Contains("Button text 400,150,356,100 \"OFF\" red", next);
        Assert.Contains("Button text 400,250,356,100 \"OFF\" red", next);
        // The second run must draw the toggled values loaded from what the first run saved.
        Assert.Contains("Button text 500,350,356,100 \"STATIC\" green", next);
        Directory.Delete(dir, true);
    }

    [Fact]
    public void SettingsToggleFlipsOnlyZeroAndOne() {
        AudioListener.volume = 1;
        // A value of 2 is neither 0 nor 1, so the music toggle leaves it as it is and it is still
        // drawn as ON.
        PlayerPrefs.SetInt("music", 2);
        Play("tap 30 530\ntap 500 200\ntap 500 300\nscreen\n");
        Assert.Equal("ON", Drawn(new Rect(400, 150, 356, 100)).text);
        Assert.Equal(2, PlayerPrefs.GetInt("music", 1));
        Assert.Equal(0, PlayerPrefs.GetInt("sound", 1));
        // Sound mutes only the tap source; the listener belongs to music.
        Assert.Equal(0, Find<AudioSource>("Settings").volume);
        Assert.Equal(1, AudioListener.volume);
        PlayerPrefs.SetInt("music", 1);
        // Music is now 1, so one tap sets it to 0 and mutes the listener.
        Play("tap 30 530\ntap 500 200\ntap 500 300\ntap 600 400\ntap 600 400\n");
        Assert.Equal(1, PlayerPrefs.GetInt("sound", 0));
        Assert.Equal(1, Find<AudioSource>("Settings").volume);
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(1, PlayerPrefs.GetInt("camera", 0));
    }

    [Fact]
    public void LinksOpenTheirSitesAndExit() {
        Assert.Equal("scene 0\nscene 7\nopen http://www.nasa.gov\nopen http://www.esa.int\nopen http://www.eso.org\n"
            + "open http://phl.upr.edu\nopen http://planetary.org\nopen http://seti.org\nscene 0\n",
            Play("tap 30 380\ntap 400 220\ntap 400 290\ntap 400 360\ntap 400 430\ntap 400 500\ntap 400 570\ntap 920 20\n"));
    }

    [Fact]
    public void ShedBuysWithEnoughStarsAndSavesTheLanderOnExit() {
        PlayerPrefs.SetInt("stars", 110);
        // Main thrusters: buy Saturn 10 (30), Saturn 12 (80, what is left), not Saturn 16 (200); choose
        // Saturn 16, which is not owned, then Saturn 12. Fuel tanks: one not owned is not chosen.
        string shown = Play("tap 750 150\ntap 500 400\ntap 250 190\ntap 250 250\ntap 250 310\ntap 100 310\ntap 100 250\nscreen\n"
            + "tap 500 250\ntap 100 190\ntap 920 20\n");
        Assert.Contains("Box text 10,50,356,100 \"Main Thruster:\" white", shown);
        Assert.Contains("Button text 5,230,200,50 \"Saturn 12\" green", shown);
        // 110 stars pay 30 and then 80, leaving none, so Saturn 16 at 200 stays unbought.
        Assert.Equal(0, PlayerPrefs.GetInt("stars", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("MainThruster2", 0));
        Assert.Equal(0, PlayerPrefs.GetInt("MainThruster3", 0));
        Assert.NotNull(Drawn("Fuel Tank:"));
        Assert.Equal("5600 KN", Drawn(new Rect(180, 580, 200, 100)).text);
        Assert.EndsWith("scene 0\n", shown);
        // The saved mass, thrust, side thrust and fuel are written when leaving the shed.
        Assert.Equal(0.25f + 0.4f + 1f, PlayerPrefs.GetFloat("mass", 0), 3);
        Assert.Equal(4000, PlayerPrefs.GetInt("mainThruster", 0));
        Assert.Equal(800, PlayerPrefs.GetInt("sideThrusters", 0));
        Assert.Equal(75, PlayerPrefs.GetInt("fuel", 0));
    }

    [Fact]
    public void InfoDrawsTheLanderAndMovesTheCamera() {
        Assert.Contains("Box landerCAD 540,10,400,500 \"\" white", Play("tap 30 460\nscreen\n"));
        // Ten frames of each key move the camera forward and turn it.
        Play("tap 30 460\nkey w 10\nkey left 10\n");
        Transform view = GameObject.Find("Main Camera").transform;
        Assert.Equal(40, view.position.z, 3);
        Assert.Equal(-8, view.localEulerAngles.y, 3);
    }
}
