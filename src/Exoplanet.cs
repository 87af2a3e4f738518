/*
 * Holds the descriptive data for one exoplanet: names, orbit and distance values, physical
 * properties, a planet type, a habitability value and a GUI skin. Each field is read and written
 * only through a get/set pair, and the setters store what they are given without checks.
 */
using UnityEngine;

public class Exoplanet {
        /// <summary>
        /// Leaves every field at its default (null strings and skin, zero floats and the zero value
        /// of each enum) until the setters fill it in.
        /// </summary>
        public Exoplanet() 
        { }

        private string name;

        private string hostStar;

        private float orbitAxis;

        private float  distance;

        private float radius;

        private float density;

        private float gravity;

        private float wind;

        private PlanetType type;

        private Habitability habitability;

        /// <summary>
        /// GUISkin is a reference type, so only the reference is stored, and later changes to that
        /// skin show through getSkin.
        /// </summary>
        private GUISkin skin;

        private GameObject model;

        public void setSkin(GUISkin s)
        {
            skin = s;
        }

        public GUISkin getSkin()
        {
            return skin;
        }

        public void setName(string name)
        {
            this.name = name;
        }

        public string getName()
        {
            return name;
        }

        public void setHostStar(string star)
        {
            hostStar = star;
        }

        public string getHostStar()
        {
            return hostStar;
        }

        public void setOrbitAxis(float orbit)
        {
            orbitAxis = orbit;
        }

        public float getOrbitAxis()
        {
            return orbitAxis;
        }

        public void setDistance(float dist)
        {
            distance = dist;
        }

        public float getDistance()
        {
            return distance;
        }

        /// <summary>
        /// The setters are plain stores with no unit conversion or range checks, so callers must
        /// pass values in the units they expect to read back.
        /// </summary>
        public void setRadius(float radius)
        {
            this.radius = radius;
        }

        public float getRadius()
        {
            return radius;
        }

        public void setGravity(float gravity)
        {
            this.gravity = gravity;
        }

        public float getGravity()
        {
            return gravity;
        }

        public void setDensity(float density)
        {
            this.density = density;
        }

        public float getDensity()
        {
            return density;
        }

        public void setWind(float wind)
        {
            this.wind = wind;
        }

        public float getWind()
        {
            return wind;
        }

        public void setType(PlanetType type)
        {
            this.type = type;
        }

        public PlanetType getType()
        {
            return type;
        }

        public void setHabitability(Habitability h)
        {
            habitability = h;
        }

        public Habitability getHabitability()
        {
            return habitability;
        }
}
