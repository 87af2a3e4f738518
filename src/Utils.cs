/*
 * Static helpers: a GUI scaling matrix for a fixed 960 by 640 layout, colour lightening, formulas
 * deriving a planet's gravity, density, type and a habitable range, CSV loading into Exoplanet
 * levels, and level setup that writes gravity, planet names and a random wind to PlayerPrefs
 * before loading scene 1. The type and habitability it stores are read back by Shadow.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Utils {
    public static float resX = 960;
    public static float resY = 640;
    public static float resize = Screen.dpi / 160;
    /// <summary>
    /// Maps layout units to pixels, e.g. on a 1920 by 1280 screen x and y both scale by 2.
    /// </summary>
    public static Matrix4x4 resizeScreen() {
        return Matrix4x4.TRS(Vector3.zero,
            Quaternion.identity,
            new Vector3(Screen.width / resX, Screen.height / resY, 1));
    }

    /// <summary>
    /// Adds inAmount to each channel and caps at 1, e.g. red 0.8 plus 0.3 gives 1; the
    /// three-argument Color has alpha 1, so the input alpha is dropped.
    /// </summary>
    public static Color Lighten(Color inColor, float inAmount) {
        return new Color(
        Mathf.Min(1, inColor.r + inAmount),
        Mathf.Min(1, inColor.g + inAmount),
        Mathf.Min(1, inColor.b + inAmount));
    }

    /// <summary>
    /// Up to radius 3 only radius counts: below 0.4 Mercurian, below 0.8 SubTerran, below 1.1
    /// Terran, else SuperTerran. Above 3, density over 2.5 still gives SuperTerran, else radius
    /// below 8 is Neptunian and larger Jovian; e.g. radius 5 with density 1.2 is Neptunian, with
    /// density 3 SuperTerran.
    /// </summary>
    public static PlanetType getType(float radius, float density) {
        if(radius <= 3) {
            if(radius < 0.4f) {
                return PlanetType.Mercurian;
            } else if(radius >= 0.4 && radius < 0.8f) {
                return PlanetType.SubTerran;
            } else if(radius >= 0.8f && radius < 1.1f) {
                return PlanetType.Terran;
            } else {
                return PlanetType.SuperTerran;
            }
        } else if (density >2.5) {
            return PlanetType.SuperTerran;
        } else if (radius <8) {
            return PlanetType.Neptunian;
        } else {
            return PlanetType.Jovian;
        }
    }



    public static float exoplanetGravity(float planetRadius, float planetMass) {
        // Mass 1 and radius 1 give about 9.80.
        return 39.86685f * planetMass / Mathf.Pow(planetRadius * 6.378f, 2) * 10;
    }

    public static float exoplanetDensity(float planetRadius, float planetMass) {
        // Mass 1 and radius 1 give about 1.32; the result grows with mass and falls with the cube
        // of radius.
        return 3f * planetMass * 5.979f / (13.621946f * Mathf.Pow(planetRadius, 3));
    }

    public static Vector2 habitableZone(float apparentMagnitude,string type, float distanceFromEarth) {
        // E.g. magnitude 4.83 at distance 10 makes the exponent 0 and luminosity 1;
        // distanceFromEarth must be positive for Log10.
        float starLum = Mathf.Pow(10, (4.83f - apparentMagnitude + 5 * Mathf.Log10(distanceFromEarth / 10f)) / 2.5f);
        float dist = Mathf.Sqrt(starLum);
        // The root of luminosity widened by 1/1.8 on each side, so a root of 1 gives 0.444 to
        // 1.556.
        return new Vector2(dist - dist / 1.8f, dist + dist / 1.8f);
    }

    public static Exoplanet[] LoadPlanets(TextAsset csv,Dictionary<string,GUISkin> skins, bool isMenu) {
        Exoplanet[] levels;
        // grid is indexed [column, row]: columns 0 and 1 join into the name, 2 to 5 are density,
        // distance, radius and gravity, 6 the PlanetType name and 7 the Habitability name.
        string[,] grid = CSVReader.SplitCsvGrid(csv.text);
        // Rows 0 to upper bound minus 2 become levels, e.g. an upper bound of 11 gives 10 levels
        // from rows 0 to 9.
        levels = new Exoplanet[grid.GetUpperBound(1) - 1];
        for(int i = 0; i < levels.Length; i++) {
            for(int x = 0; x <= grid.GetUpperBound(0); x++) {
                levels[i] = new Exoplanet();
                levels[i].setName(grid[0, i] + grid[1,i]);
                // float.Parse uses the current culture and throws on text that is not a number, so
                // one bad cell stops the whole load.
                levels[i].setDensity(float.Parse(grid[2, i]));
                levels[i].setDistance(float.Parse(grid[3, i]));
                levels[i].setRadius(float.Parse(grid[4, i]));
                levels[i].setGravity(float.Parse(grid[5, i]));
                // Enum.Parse is case-sensitive here, so cells must match names exactly, e.g. warm,
                // not Warm; unknown names throw.
                PlanetType type = (PlanetType)Enum.Parse(typeof(PlanetType), grid[6, i]);
                levels[i].setType(type);
                Habitability hab = (Habitability) Enum.Parse(typeof(Habitability), grid[7, i]);
                levels[i].setHabitability(hab);
                if(isMenu) {
                    // Skins are keyed by habitability then type, e.g. warmTerran; a missing key
                    // throws.
                    levels[i].setSkin(skins[grid[7, i] + grid[6, i]]);
                }
            }
        }
        return levels;
    }
    /// <summary>
    /// Picks a range from type and habitability, e.g. a hot Terran gets -5.5 to 5.5 inclusive; wind
    /// stays 0 if no case matches. The value is only saved to "wind", not returned.
    /// </summary>
    public static void setWind(PlanetType t,Habitability h) {
     
            float wind = 0;
        if(t == PlanetType.Mercurian) {
            if(h == Habitability.cold) {
                 wind = UnityEngine.Random.Range(-0.2f, 0.2f);
            } else if(h==Habitability.warm) {
                wind = UnityEngine.Random.Range(-0.5f, 0.5f);
            } else if (h == Habitability.hot) {
                wind = UnityEngine.Random.Range(-0.5f, 0.5f);
            }
        }
        if(t == PlanetType.SubTerran) {
            if(h == Habitability.cold) {
                 wind = UnityEngine.Random.Range(-4.2f, 4.2f);
            } else if(h == Habitability.warm) {
                wind = UnityEngine.Random.Range(-3.5f, 3.5f);
            } else if(h == Habitability.hot) {
                wind = UnityEngine.Random.Range(-3.5f, 3.5f);
            }
        }
        if(t == PlanetType.Terran) {
            if(h == Habitability.cold) {
                 wind = UnityEngine.Random.Range(-4.2f, 4.2f);
            } else if(h == Habitability.warm) {
                wind = UnityEngine.Random.Range(-3.5f, 3.5f);
            } else if(h == Habitability.hot) {
                wind = UnityEngine.Random.Range(-5.5f, 5.5f);
            }
        }
        if(t == PlanetType.SuperTerran) {
            if(h == Habitability.cold) {
                 wind = UnityEngine.Random.Range(-4.2f, 4.2f);
            } else if(h == Habitability.warm) {
                wind = UnityEngine.Random.Range(-3.5f, 3.5f);
            } else if(h == Habitability.hot) {
                wind = UnityEngine.Random.Range(-4.5f, 4.5f);
            }
        }
        if(t == PlanetType.Neptunian) {
            if(h == Habitability.cold) {
                 wind = UnityEngine.Random.Range(-5.2f, 5.2f);
            } else if(h == Habitability.warm) {
                wind = UnityEngine.Random.Range(-5.5f, 5.5f);
            } else if(h == Habitability.hot) {
                wind = UnityEngine.Random.Range(-5.5f, 5.5f);
            }
        }
        if(t == PlanetType.Jovian) {
            if(h == Habitability.cold) {
                 wind = UnityEngine.Random.Range(-5.2f, 5.2f);
            } else if(h == Habitability.warm) {
                wind = UnityEngine.Random.Range(-6.5f, 6.5f);
            } else if(h == Habitability.hot) {
                 wind = UnityEngine.Random.Range(-6.5f, 6.5f);
            }
        }
      
        PlayerPrefs.SetFloat("wind", wind);
        PlayerPrefs.Save();
    }
    public static void setLevel(Exoplanet e, int id) {
        // Gravity takes effect at once; the enum names of type and habitability are stored as
        // text, and setWind saves its own pref, so every value is written before scene 1 loads.
        Physics.gravity = new Vector3(0, -e.getGravity(), 0);
        PlayerPrefs.SetFloat("gravity", e.getGravity());
        PlayerPrefs.SetString("level", e.getName());
        PlayerPrefs.SetString("habitability", "" + e.getHabitability());
        PlayerPrefs.SetString("type", "" + e.getType());
        PlayerPrefs.SetInt("levelIndex", id);
        PlayerPrefs.Save();
        setWind(e.getType(), e.getHabitability());
        Application.LoadLevel(1);
    }
}
