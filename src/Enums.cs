/// <summary>
/// Game-wide enumerations for control input, gizmo shapes, item effects, store platforms, vehicle,
/// bike and car states, traffic, lanes, ambience, aircraft controllers, enemies, environments, game
/// flow and sound effects. ControlMode, Platform, TrafficMode and WayMove have no zero member, so a
/// default-initialized field of those types holds no named value.
/// </summary>
public enum ControlMode
{
    simple = 1,
    touch = 2
}

public enum GizmoShape
{
    Cube = 0,
    Sphere = 1
}

public enum ItemEffect
{
    Pulsing = 0,
    Fade = 1,
    None = 2
}

/// <summary>
/// Values run 41–43, so a zero-valued Platform matches none of them.
/// </summary>
public enum Platform
{
    Google = 41,
    Apple = 42,
    Amazon = 43
}

public enum PlayerBikeStatus
{
    Idle = 0,
    GettingOn = 1,
    Sit = 2,
    GettingOff = 3
}

public enum PlayerCarStatus
{
    Idle = 0,
    OpenDoor = 1,
    inCar = 2,
    RollDoor = 3,
    Sit = 4,
    OutCar = 5,
    CloseDoor = 6
}

public enum TrafficMode
{
    Go = 1,
    Wait = 2,
    Stop = 3
}

public enum VehicleStatus
{
    EmptyOff = 0,
    EmptyOn = 1,
    AI = 2,
    Player = 3
}

public enum WayMove
{
    Center = 1,
    Right = 2,
    Left = 3
}

public enum eAmbience
{
    Day = 0,
    Night = 1
}

public enum eControllerType
{
    Fighter_Plane = 0,
    Helicopter = 1
}

public enum eEnemyTypes
{
    Helicopter = 0,
    Fighter_Jet = 1,
    Human = 2,
    Tank = 3,
    Ship = 4,
    Anti_Aircraft_Gun = 5
}

public enum eEnvironments
{
    Water_Only = 0,
    Military_Base = 1,
    Sea_Port = 2
}

/// <summary>
/// MainMenu is 0, so an unassigned eGameState field reads as MainMenu.
/// </summary>
public enum eGameState
{
    MainMenu = 0,
    LevelSelection = 1,
    Gameplay = 2,
    GamePause = 3,
    LevelPassed = 4,
    LevelFailed = 5,
    GameOver = 6
}

public enum eSfx
{
    sfx_Target_Engaging = 0,
    sfx_Target_Destroyed = 1,
    sfx_Visual_On_The_Target = 2,
    sfx_I_Am_Hit = 3,
    sfx_All_Clear = 4,
    sfx_hit_alarm = 5
}
