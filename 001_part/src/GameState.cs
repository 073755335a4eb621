/// <summary>
/// The state of a match.
/// </summary>
public enum GameState
{
    Waiting,
    Counting,
    Playing,
    GameOver,
}

/// <summary>
/// The phases of a playing match. Read to DeathMatch index GameManager.GamePlayingStatesTime, so
/// their values must stay 0 to 4; Null is the state before the first phase.
/// </summary>
public enum GamePlayingState
{
    Read = 0,
    GetKits = 1,
    Blizestar = 2,
    ChestReaet = 3,
    DeathMatch = 4,
    Null,
}

/// <summary>
/// A player's state; it is sent over the network as an int.
/// </summary>
public enum PlayerStatus
{
    Invalid,
    Waiting,
    Playing,
    Dying,
    Flying,
}

/// <summary>
/// How the players' models are shown.
/// </summary>
public enum PlayerModelAppearance
{
    FirstPerson,
    ThridPerson,
    ProfilePerson,
    Plaza,
}
