/*
 * Plays the lander game through the stub host and checks what follows. Play runs a script of taps,
 * waits and keys from the title; the tests then feed touches or keys frame by frame, move the ship
 * by hand, or change PlayerPrefs and run more frames. Land steers the ship onto the pad with
 * touches, and Touchdown drops it at a chosen speed onto the pad or the floor beside it.
 * Assertions read the ship's complete and exploded flags, saved PlayerPrefs, the loaded scene and
 * what the GUI drew.
 */
using System;
using UnityEngine;
using Xunit;

public class FlightTests : GameTest {
    // From the title, the first planet: Earth-like, warm Terran at 9.8.
    const string FirstPlanet = "tap 800 50\ntap 90 140\ntap 100 120\n";

    // Flies the ship over the pad and down, with touches: left, centre and right thirds.
    static void Land() {
        Rigidbody ship = Find<Rigidbody>("Ship");
        PlayerKeyboard script = ship.GetComponent<PlayerKeyboard>();
        Transform pad = GameObject.Find("LandingPad").transform;
        // The 2000-frame cap ends the helper if the ship neither lands nor crashes, so the test
        // cannot hang.
        for (int frame = 0; frame < 2000 && !script.complete && !script.exploded; frame++) {
            float dx = pad.position.x - ship.transform.position.x;
            float height = ship.transform.position.y - pad.position.y - 0.75f;
            // Wanted sideways speed is twice the distance to the pad, held within ±5: 1.5 units
            // off gives 3, and 4 units off gives 8, clipped to 5.
            float wantX = Math.Clamp(dx * 2, -5, 5);
            // Down as fast as the main thruster can still brake, above the pad until over it.
            float wantY = -Math.Max(0.4f, 0.7f * MathF.Sqrt(7 * Math.Max(0, Math.Abs(dx) > 0.6f ? height - 1.5f : height)));
            // Within 0.2 of wantX neither side is touched; otherwise the touch goes to x 900 or x
            // 60 on the 960-wide screen.
            if (ship.velocity.x < wantX - 0.2f) Host.touches.Add(new Vector2(900, 300));
            else if (ship.velocity.x > wantX + 0.2f) Host.touches.Add(new Vector2(60, 300));
            // The centre touch is held only while the ship falls faster than wantY: 7 units above
            // and over the pad, wantY is -0.7·√49 = -4.9, while beside it at 1.5 units or lower
            // the 0.4 floor gives -0.4.
            if (ship.velocity.y < wantY) Host.touches.Add(new Vector2(480, 300));
            Host.Frame();
        }
    }

    // Starts the first planet with no wind and sets the ship moving down at speed onto the pad or,
    // beside it, onto the floor.
    static PlayerKeyboard Touchdown(bool onPad, float speed) {
        Play(FirstPlanet);
        PlayerPrefs.SetFloat("wind", 0);
        Frames(1);
        Rigidbody ship = Find<Rigidbody>("Ship");
        float pad = GameObject.Find("LandingPad").transform.position.x;
        // Beside the pad means 6 units toward the origin's other side: a pad at 2 puts the ship at
        // -4, and one at -3 puts it at 3.
        float x = onPad ? pad : pad > 0 ? pad - 6 : pad + 6;
        ship.transform.position = new Vector3(x, onPad ? -3 : -3.49f, 0);
        // The added 9.81·FrameTime offsets the stub's gravity for the first step, so with wind at
        // 0 the ship starts down at about speed.
        ship.velocity = new Vector3(0, 9.81f * Host.FrameTime - speed, 0);
        Frames(2);
        return ship.GetComponent<PlayerKeyboard>();
    }

    [Fact]
    public void FlightLandsOnThePadKeepsStarsAndOpensTheNextPlanet() {
        Play(FirstPlanet);
        Land();
        // Read before tapping Next, since that tap changes the level string.
        string level = PlayerPrefs.GetString("level");
        Assert.True(Find<PlayerKeyboard>("Ship").complete);
        Assert.Equal(Color.green, Find<Light>("LandingPad").color);
        Assert.Equal("onMaterial", Find<Renderer>("LandingPad").material.name);
        Assert.InRange(PlayerPrefs.GetInt(level, 0), 1, 3);
        Assert.Equal(PlayerPrefs.GetInt(level, 0), PlayerPrefs.GetInt("stars", 0));
        // Meteors stop falling once the landing is complete.
        Frames(300);
        Assert.Null(GameObject.Find("Meteor(Clone)"));
        // The result screen must draw one star-skinned element for each star saved.
        Assert.Equal(PlayerPrefs.GetInt(level, 0), Host.drawn.FindAll(element => element.skin == "star").Count);
        Host.Tap(600, 450);
        Assert.Equal(1, Application.loadedLevel);
        Assert.NotEqual(level, PlayerPrefs.GetString("level"));
        Assert.Equal(1, PlayerPrefs.GetInt("levelIndex", 0));
        // The exit goes back to the level choice on the campaign, where the second planet is open.
        Host.Tap(920, 20);
        Frames(1);
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal("Button", Drawn(new Rect(215, 50, 150, 150)).kind);
    }

    [Fact]
    public void AFallExplodesTheShipWithNoStars() {
        Play(FirstPlanet + "wait 150\nscreen\n");
        PlayerKeyboard ship = Find<PlayerKeyboard>("Ship");
        Assert.True(ship.exploded);
        Assert.False(ship.complete);
        Assert.Null(GameObject.Find("Shadow"));
        Assert.Equal(0, PlayerPrefs.GetInt("stars", 0));
        Assert.NotNull(Drawn("CRASHED!"));
        Assert.NotNull(Drawn("Menu"));
        Assert.Null(Drawn("Next"));
        Host.Tap(300, 450);
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(1, PlayerPrefs.GetInt("FromGameplay", 0));
    }

    [Fact]
    public void TutorialStepsThroughToTheTitle() {
        string output = Play("tap 750 250\ntap 480 300\nwait 150\nscreen\ntap 600 450\ntap 480 300\nwait 150\ntap 600 450\nscreen\ntap 550 570\nscreen\ntap 100 570\n");
        Assert.Contains("\"GREAT! \\n NOW TAP LEFT,", output);
        Assert.Contains("\"REMEMBER! \\n THERE ARE THOUSANDS", output);
        Assert.Contains("\"EARN STARS LANDING \\nON EACH PLANET.", output);
        // Only output lines starting with scene are kept, and they must read title 0, scene 5 four
        // times, then 0 again.
        Assert.Equal("scene 0,scene 5,scene 5,scene 5,scene 5,scene 0", string.Join(",", Array.FindAll(output.Split('\n'), line => line.StartsWith("scene"))));
        Assert.Equal(0, PlayerPrefs.GetInt("scenario", -1));
    }

    [Fact]
    public void KeysFireTheirThrustersUntilTheFuelIsOut() {
        Play(FirstPlanet);
        PlayerPrefs.SetFloat("wind", 0);
        // With one unit of fuel, five frames of up and left keep both thrusters burning; ten more
        // frames leave them off, so the right key never reverses the leftward drift.
        PlayerPrefs.SetInt("fuel", 1);
        Rigidbody ship = Find<Rigidbody>("Ship");
        for (int i = 0; i < 5; i++) {
            Host.keys.Add("up");
            Host.keys.Add("left");
            Host.Frame();
        }
        Assert.True(ship.velocity.y > 0);
        Assert.True(ship.velocity.x < 0);
        Assert.True(Globals.BottomThruster.isPlaying && Globals.LeftThruster.isPlaying && !Globals.RightThruster.isPlaying);
        for (int i = 0; i < 10; i++) {
            Host.keys.Add("up");
            Host.keys.Add("right");
            Host.Frame();
        }
        Assert.False(Globals.BottomThruster.isPlaying || Globals.RightThruster.isPlaying);
        Assert.True(ship.velocity.x < 0);
        Assert.NotNull(Drawn("fuel: 0u"));
    }

    [Fact]
    public void HardTouchdownsExplodeAndGentleOnesOnThePadLand() {
        // The pad survives 3.5 but not 4.5, and the floor beside it survives 1.5 but not 3; a
        // gentle floor touchdown neither completes nor explodes.
        PlayerKeyboard ship = Touchdown(true, 4.5f);
        Assert.True(ship.exploded);
        ship = Touchdown(true, 3.5f);
        Assert.True(ship.complete && !ship.exploded);
        ship = Touchdown(false, 3);
        Assert.True(ship.exploded);
        ship = Touchdown(false, 1.5f);
        Assert.False(ship.complete || ship.exploded);
    }

    [Fact]
    public void StarsCountSpeedAndFuelAndOnlyABetterLandingAdds() {
        // Each call replays the same planet, so 2 then 3, not 5, shows the saved count only rises
        // to a better score.
        Touchdown(true, 3);
        Assert.Equal(2, PlayerPrefs.GetInt("stars", 0));
        Touchdown(true, 0.5f);
        Assert.Equal(3, PlayerPrefs.GetInt("stars", 0));
        Assert.Equal(3, PlayerPrefs.GetInt(PlayerPrefs.GetString("level"), 0));
        PlayerPrefs.SetInt("fuel", 2);
        Touchdown(true, 0.5f);
        Assert.Equal(3, PlayerPrefs.GetInt("stars", 0));
    }

    [Fact]
    public void TheCameraFollowsTheShipOnlyWhenDynamic() {
        PlayerPrefs.SetInt("camera", 0);
        Play(FirstPlanet + "key right 20\n");
        Transform view = GameObject.Find("Main Camera").transform;
        // With camera 0 the view stays at x 0 after 20 frames of the right key; after switching to
        // 1, one frame brings it level with the ship.
        Assert.Equal(0, view.position.x);
        PlayerPrefs.SetInt("camera", 1);
        Frames(1);
        Assert.Equal(GameObject.Find("Ship").transform.position.x, view.position.x);
    }

    [Theory]
    [InlineData("Jovian", "warm", "Clouds(Clone)", false, -9.5f)]
    [InlineData("Neptunian", "cold", "Clouds(Clone)", false, -4.5f)]
    [InlineData("SuperTerran", "warm", "Water(Clone)", false, -4.5f)]
    [InlineData("SuperTerran", "hot", "Mars(Clone)", true, -4.5f)]
    [InlineData("Terran", "cold", "Mountains(Clone)", true, -4.5f)]
    public void ThePlanetChoosesBackdropShadowFloorAndPod(string type, string habitability, string backdrop, bool shadow, float floor) {
        Play(FirstPlanet);
        PlayerPrefs.SetString("type", type);
        PlayerPrefs.SetString("habitability", habitability);
        Frames(2);
        Assert.NotNull(GameObject.Find(backdrop));
        Assert.Equal(shadow, GameObject.Find("Shadow") != null);
        Assert.Equal(floor, GameObject.Find("Floor").transform.position.y);
        GameObject pod = GameObject.Find("Pod(Clone)");
        // A pod appears exactly when there is no shadow, and the pad sits 0.8 above it, compared
        // to 3 decimal places.
        Assert.Equal(shadow, pod == null);
        if (pod != null) Assert.Equal(pod.transform.position.y + 0.8f, GameObject.Find("LandingPad").transform.position.y, 3);
    }
}
