/// <summary>
/// Game states numbered zero to three, from Menu to GameOver.
/// </summary>
public enum GameState
{
    Menu = 0,
    Setup = 1,
    Playing = 2,
    GameOver = 3,
}
