/// <summary>
/// Shared enums for thruster choice, game state, mission goals, bit-flag settings, and the planet
/// type and habitability names parsed from CSV and stored in PlayerPrefs.
/// </summary>
public enum PlayerMoveEnum {
    Undetermined,
    LeftThruster,
    RightThruster,
    LeftBottomThruster,
    BottomThruster,
    RightBottomThruster
}

public enum GameModeEnum {
    Undefined,
    InGame,
    Paused,
    Win,
    Lose
}

public enum MissionType {
    Time,
    Velocity,
    Fuel
}

[System.FlagsAttribute]
public enum Setting {
    None       = 0,
    IsSoundOn = 1 << 0
}
public enum PlanetType {
    Mercurian,
    SubTerran,
    Terran,
    SuperTerran,
    Neptunian,
    Jovian
}
public enum Habitability {
    cold,
    warm,
    hot
}
