/// <summary>
/// Game modes with fixed integers, Campaign being zero and so the default.
/// </summary>
public enum GameMode
{
    Campaign = 0,
    Roguelike = 1,
    Arena = 2,
    Puzzle = 3,
}
