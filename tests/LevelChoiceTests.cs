/*
 * Checks the level choice screen by playing taps through the start and then reading the saved
 * prefs, physics gravity and last frame's drawing. It also checks the planet rules in Utils
 * against fixed figures and against every planet in the planets file. The tests expect fifteen
 * planets to a campaign. Planet indices map to campaigns by that count, so index 15 opens the
 * second campaign and index 614 is the last planet of the forty-first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class LevelChoiceTests : GameTest {
    /// <summary>
    /// Loaded once from planets.csv beside the test binaries and shared by every test, so the
    /// indices below always refer to the file's order.
    /// </summary>
    static readonly Exoplanet[] planets = Utils.LoadPlanets(new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "planets.csv"))), null, false);

    [Fact]
    public void PickingTheFirstPlanetSetsItsLevel() {
        // PLAY, then the first campaign, then its first planet. The ending requires the
        // interstitial to be shown before scene 1 loads.
        Assert.EndsWith("scene 2\ninterstitial ad shown\nscene 1\n", Play("tap 800 50\ntap 90 140\ntap 100 120\n"));
        // Gravity is applied downward, so the y value is the planet's gravity negated.
        Assert.Equal(-planets[0].getGravity(), Physics.gravity.y);
        Assert.Equal(planets[0].getName(), PlayerPrefs.GetString("level"));
        Assert.Equal("" + planets[0].getType(), PlayerPrefs.GetString("type"));
        Assert.Equal(0, PlayerPrefs.GetInt("levelIndex", -1));
    }

    [Fact]
    public void AStarOnThePlanetBeforeOpensTheNext() {
        // With no stars saved, the second planet is a gray box and only its name is drawn below
        // it.
        Play("tap 800 50\ntap 90 140\nscreen\n");
        Assert.Equal("grayPlanet", Drawn(new Rect(215, 50, 150, 150)).skin);
        Assert.Equal(planets[1].getName(), Drawn(new Rect(215, 190, 150, 64)).text);
        PlayerPrefs.SetInt(planets[0].getName(), 2);
        // One frame is enough for the screen to read the new star count from prefs.
        Frames(1);
        Assert.Equal("Button", Drawn(new Rect(215, 50, 150, 150)).kind);
        Assert.Equal("star", Drawn(new Rect(95, 154, 32, 32)).skin);
        Assert.Null(Drawn(new Rect(125, 154, 32, 32)));
        // The third planet stays locked because only the first planet has a star.
        Assert.Equal("grayPlanet", Drawn(new Rect(395, 50, 150, 150)).skin);
    }

    [Fact]
    public void AStarOnACampaignsLastPlanetOpensTheNextCampaign() {
        // At first the second campaign is drawn gray.
        Play("tap 800 50\nscreen\n");
        Assert.Equal("grayPlanet", Drawn(new Rect(160, 80, 120, 120)).skin);
        PlayerPrefs.SetInt(planets[14].getName(), 1);
        // A star on planets[14], the first campaign's last planet, makes the second campaign
        // tappable, and that campaign opens on planets[15].
        Play("tap 800 50\ntap 220 140\nscreen\n");
        Assert.Equal(planets[15].getName(), Drawn(new Rect(35, 190, 150, 64)).text);
        // The chosen campaign is saved zero-based, so the second campaign is stored as 1.
        Assert.Equal(1, PlayerPrefs.GetInt("currentCampaign", 0));
        // The exit on the planets goes back to the campaigns, and on the campaigns to the title.
        Assert.EndsWith("scene 0\n", Play("tap 800 50\ntap 220 140\ntap 920 20\nscreen\ntap 920 20\n"));
    }

    [Fact]
    public void NextShowsCampaigns22To42() {
        // A star on planets[614] opens Campaign42, which is index 41 of the 42 campaigns the 630
        // planets make.
        PlayerPrefs.SetInt(planets[614].getName(), 1);
        // The tap at 800 560 moves to the second page, which holds Campaign22 to Campaign42.
        Play("tap 800 50\ntap 800 560\nscreen\n");
        Assert.NotNull(Drawn("Campaign22"));
        Assert.Null(Drawn("Campaign21"));
        Assert.Equal("campaign", Drawn(new Rect(810, 380, 128, 128)).skin);
        Assert.Equal("Campaign42", Drawn(new Rect(810, 508, 128, 32)).text);
        // The tap at 700 560 goes back to the first page.
        Play("tap 800 50\ntap 800 560\ntap 700 560\nscreen\n");
        Assert.NotNull(Drawn("Campaign1"));
    }

    [Fact]
    public void ComingBackFromAFlightReopensTheCampaignOnce() {
        // After a flight, the screen skips the campaign list and opens straight into the saved
        // campaign; campaign 2 starts at planets[30].
        PlayerPrefs.SetInt("FromGameplay", 1);
        PlayerPrefs.SetInt("currentCampaign", 2);
        Play("tap 800 50\nscreen\n");
        Assert.Equal(planets[30].getName(), Drawn(new Rect(35, 190, 150, 64)).text);
        // The flag is cleared on use, so the next visit shows the campaign list again.
        Assert.Equal(0, PlayerPrefs.GetInt("FromGameplay", 1));
        Play("tap 800 50\nscreen\n");
        Assert.NotNull(Drawn("Campaign1"));
    }

    [Fact]
    public void TheInterstitialShowsOncePerTitleVisit() {
        // Each pass through PLAY shows the ad once, so two title visits give two.
        Assert.Equal(2, Regex.Matches(Play("tap 800 50\nwait 2\ntap 920 20\ntap 800 50\nwait 2\n"), "interstitial ad shown").Count);
        // Choosing a planet after the ad brings no second one, because the title is passed only
        // once.
        Assert.Single(Regex.Matches(Play("tap 800 50\ntap 90 140\ntap 100 120\ntap 920 20\nwait 2\n"), "interstitial ad shown"));
    }

    [Fact]
    public void PlanetRulesGiveTheFigures() {
        // Radius and mass 1 give Earth's gravity, within two decimals.
        Assert.Equal(9.80f, Utils.exoplanetGravity(1, 1), 2);
        Assert.Equal(1.3168f, Utils.exoplanetDensity(1, 1), 3);
        Assert.Equal(PlanetType.Mercurian, Utils.getType(0.39f, 1));
        Assert.Equal(PlanetType.SubTerran, Utils.getType(0.4f, 1));
        Assert.Equal(PlanetType.Terran, Utils.getType(1.09f, 1));
        Assert.Equal(PlanetType.SuperTerran, Utils.getType(3, 1));
        Assert.Equal(PlanetType.SuperTerran, Utils.getType(5, 2.6f));
        Assert.Equal(PlanetType.Neptunian, Utils.getType(7.9f, 2.5f));
        Assert.Equal(PlanetType.Jovian, Utils.getType(8, 1));
        // Seen at 4.83 from 100, the star is a hundred Suns: the zone lies around 10.
        Vector2 zone = Utils.habitableZone(4.83f, "G", 100);
        // The zone spans 10 × (1 ∓ 1/1.8), that is about 4.444 to 15.556.
        Assert.Equal(10 * (1 - 1 / 1.8f), zone.x, 3);
        Assert.Equal(10 * (1 + 1 / 1.8f), zone.y, 3);
        Color light = Utils.Lighten(new Color(0.5f, 0.25f, 0.95f), 0.1f);
        Assert.Equal(0.6f, light.r, 4);
        // 0.95 + 0.1 would pass 1, so blue is held at 1.
        Assert.Equal(1, light.b);
    }

    [Theory]
    [InlineData(PlanetType.Mercurian, 0.2f, 0.5f, 0.5f)]
    [InlineData(PlanetType.SubTerran, 4.2f, 3.5f, 3.5f)]
    [InlineData(PlanetType.Terran, 4.2f, 3.5f, 5.5f)]
    [InlineData(PlanetType.SuperTerran, 4.2f, 3.5f, 4.5f)]
    [InlineData(PlanetType.Neptunian, 5.2f, 5.5f, 5.5f)]
    [InlineData(PlanetType.Jovian, 5.2f, 6.5f, 6.5f)]
    public void WindStaysInTheRangeOfTypeAndHabitability(PlanetType type, float cold, float warm, float hot) {
        // Ordered to match the habitability cast from h: 0 cold, 1 warm, 2 hot.
        float[] range = { cold, warm, hot };
        for (int h = 0; h < 3; h++) {
            float strongest = 0;
            for (int i = 0; i < 60; i++) {
                Utils.setWind(type, (Habitability)h);
                // The default of 99 would fall outside every range, so a run that never writes the
                // wind fails.
                strongest = Math.Max(strongest, Math.Abs(PlayerPrefs.GetFloat("wind", 99)));
            }
            // The strongest of 60 draws must reach 80% of the limit without passing it; for a hot
            // Terran world that is 4.4 to 5.5.
            Assert.InRange(strongest, 0.8f * range[h], range[h]);
        }
    }

    [Fact]
    public void ThePlanetsFileFitsTheRules() {
        Assert.Equal(630, planets.Length);
        HashSet<string> names = new HashSet<string>(), kinds = new HashSet<string>();
        foreach (Exoplanet p in planets) {
            Assert.True(names.Add(p.getName()));
            kinds.Add(p.getHabitability() + "" + p.getType());
            // Mass is recovered as the ratio of the stored gravity to the gravity of a unit-mass
            // body of the same radius.
            float mass = p.getGravity() / Utils.exoplanetGravity(p.getRadius(), 1);
            // Allowed error is half a percent of the stored density.
            Assert.Equal(p.getDensity(), Utils.exoplanetDensity(p.getRadius(), mass), p.getDensity() / 200);
            Assert.Equal(p.getType(), Utils.getType(p.getRadius(), p.getDensity()));
        }
        // Eighteen distinct habitability and type pairs must occur across the file.
        Assert.Equal(18, kinds.Count);
    }
}
