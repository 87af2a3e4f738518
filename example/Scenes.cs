/*
 * The game's scenes by build index, as the start builds them for the host: each creates its game
 * objects with the project's components and fills their public fields. Art and sound are blank
 * placeholders named after their field.
 */
using System.IO;
using System.Reflection;
using UnityEngine;

public static class Scenes {
    /// <summary>
    /// File.ReadAllText runs once, when the class is first used, and reads planets.csv beside the
    /// program; if the file is missing, that first use throws. Every TextAsset field that Add fills
    /// gets this same instance.
    /// </summary>
    static readonly TextAsset planets = new TextAsset(File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "planets.csv")));

    public static void Build(int index) {
        // An index outside 0 to 7 builds nothing, so the host is left with an empty scene.
        switch (index) {
            case 0: Title(); break;
            case 1: Level(); break;
            case 2: Script<LevelChoice>("LevelChoice"); break;
            case 3: Shed(); break;
            case 4: Script<Settings>("Settings"); break;
            case 5: Tutorial(); break;
            case 6: Info(); break;
            case 7: Script<Links>("Links"); break;
        }
    }

    static void Title() {
        Script<Menu>("Menu");
        Add<Background>(Place("Background", 0, 0)).gameObject.AddComponent<GUITexture>();
        GameObject lander = Lander("Lander", 0, 0);
        // Its main thruster, fired every frame, holds this mass up against Earth's gravity.
        lander.rigidbody.mass = 2000 * Host.FrameTime / 9.81f;
        ShipMenu ship = Add<ShipMenu>(lander);
        Parts(ship);
    }

    static void Level() {
        Add<InvisibleFloor>(Floor());
        GameObject go = Ship<PlayerKeyboard>();

        // The pad's box is 0.5 high around y -3.75, so it spans -4 to -3.5 and rests on the
        // floor's top.
        GameObject padObject = Place("LandingPad", 0, -3.75f);
        padObject.tag = "LandingPad";
        padObject.AddComponent<BoxCollider>().size = new Vector3(3, 0.5f, 3);
        padObject.AddComponent<Renderer>();
        padObject.AddComponent<AudioSource>();
        LandingPad pad = Add<LandingPad>(padObject);
        pad.stationLight = padObject.AddComponent<Light>();
        pad.onColor = Color.green;
        pad.landingPod = Host.Prefab("Pod");
        pad.landingPod.AddComponent<Rigidbody>().useGravity = false;

        // Clone copies the transform, so each copy of this prefab starts at height 40 unless its
        // script moves it.
        GameObject meteor = Host.Prefab("Meteor");
        meteor.transform.position = new Vector3(0, 40, 0);
        meteor.AddComponent<Rigidbody>();
        meteor.AddComponent<BoxCollider>();
        Meteor falling = Add<Meteor>(meteor);
        falling.shipExplosions = Explosions();
        // This shadow follows no ship transform, unlike the ship's own shadow.
        falling.shadow = Shadow(Host.Prefab("MeteorShadow"), null);
        Meteors meteors = Add<Meteors>(Place("Meteors", 0, 0));
        meteors.meteor = meteor;
        meteors.ship = go;

        Environment environment = Add<Environment>(Place("Environment", 0, 0));
        environment.mars = Host.Prefab("Mars");
        environment.mountains = Host.Prefab("Mountains");
        environment.clouds = Host.Prefab("Clouds");
        environment.clouds.AddComponent<ParticleSystem>();
        environment.water = Host.Prefab("Water");
        Add<Boat>(environment.water);

        GameObject view = Place("Main Camera", 0, 1);
        // Place put it at z 0. This moves it 10 units in front of the z 0 plane, where every
        // placed object lies.
        view.transform.position = new Vector3(0, 1, -10);
        // Camera.main finds the camera by this tag, and PlayerKeyboard moves it through
        // Camera.main.
        view.tag = "MainCamera";
        view.AddComponent<Camera>();
    }

    static void Shed() {
        Customize shed = Script<Customize>("Customize");
        shed.main = Place("MainThruster", 0, 0);
        shed.side = Place("SideThrusters", 0, 0);
        shed.fuelObj = Place("FuelTank", 0, 0);
    }

    static void Tutorial() {
        // Unlike the level's floor, this floor gets no InvisibleFloor script.
        Floor();
        Ship<ShipHelp>();
    }

    static void Info() {
        Add<LanderCAD>(Place("LanderCAD", 0, 0));
        GameObject view = Place("Main Camera", 0, 0);
        view.tag = "MainCamera";
        view.AddComponent<Camera>();
        Add<TempCameraMove>(view);
    }

    static GameObject Place(string name, float x, float y) {
        GameObject go = new GameObject(name);
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    // A screen: the script with the audio source that plays its taps.
    static T Script<T>(string name) where T : MonoBehaviour, new() {
        GameObject go = Place(name, 0, 0);
        // Scripts reach this source through their audio property, as PlayerKeyboard does for its
        // taps.
        go.AddComponent<AudioSource>();
        return Add<T>(go);
    }

    static T Add<T>(GameObject go) where T : MonoBehaviour, new() {
        T script = go.AddComponent<T>();
        // Only public fields that are still null after AddComponent get filled; value-type fields
        // and fields the caller sets afterwards are left alone. For example, PlayerKeyboard's
        // windLeft gets a skin named "windLeft", which each Drawn line then shows as its skin.
        foreach (FieldInfo field in typeof(T).GetFields()) {
            if (field.GetValue(script) != null) continue;
            if (field.FieldType == typeof(GUISkin)) field.SetValue(script, new GUISkin { name = field.Name });
            if (field.FieldType == typeof(AudioClip)) field.SetValue(script, new AudioClip { name = field.Name });
            if (field.FieldType == typeof(Material)) field.SetValue(script, new Material { name = field.Name });
            if (field.FieldType == typeof(TextAsset)) field.SetValue(script, planets);
        }
        return script;
    }

    // Its top lies at y -4.
    static GameObject Floor() {
        GameObject floor = Place("Floor", 0, -4.5f);
        // Its width of 100 spans x -50 to 50.
        floor.AddComponent<BoxCollider>().size = new Vector3(100, 1, 20);
        return floor;
    }

    static GameObject Lander(string name, float x, float y) {
        GameObject go = Place(name, x, y);
        // PlayerKeyboard reads this body as Globals.PlayerShip and plays this source as its engine
        // sound.
        go.AddComponent<Rigidbody>();
        go.AddComponent<BoxCollider>();
        go.AddComponent<AudioSource>();
        return go;
    }

    // What every ship script names: its three thrusters and its explosions.
    static void Parts(dynamic ship) {
        // ship is dynamic, so these names are resolved at run time: a script without one of these
        // public fields fails when this line runs, not at compile time.
        ship.bottomThruster = Particles("BottomThruster");
        ship.leftThruster = Particles("LeftThruster");
        ship.rightThruster = Particles("RightThruster");
        // Each call makes a new pair of explosion prefabs.
        ship.shipExplosions = Explosions();
    }

    // The ship of the level and of the tutorial, above the floor, with its engine light and shadow.
    static GameObject Ship<T>() where T : MonoBehaviour, new() {
        // At y 6 the ship starts 10 units above the floor's top at -4.
        GameObject go = Lander("Ship", 0, 6);
        dynamic ship = Add<T>(go);
        Parts(ship);
        // The light sits on an object of its own at the ship's starting point.
        ship.engineLight = Place("EngineLight", 0, 6).AddComponent<Light>();
        ship.shadow = Shadow(Place("Shadow", 0, 0), go.transform);
        return go;
    }

    static ParticleSystem Particles(string name) {
        return Place(name, 0, 0).AddComponent<ParticleSystem>();
    }

    static GameObject[] Explosions() {
        // Prefab keeps these out of the scene, so they run no scripts and are only copied by
        // Instantiate.
        GameObject small = Host.Prefab("Explosion1"), large = Host.Prefab("Explosion2");
        small.AddComponent<ParticleSystem>();
        large.AddComponent<ParticleSystem>();
        return new[] { small, large };
    }

    static GameObject Shadow(GameObject go, Transform ship) {
        go.AddComponent<Renderer>();
        // Add has already run here and left ship null, since it fills no Transform fields; the
        // caller's transform is set afterwards.
        Add<Shadow>(go).ship = ship;
        return go;
    }
}
