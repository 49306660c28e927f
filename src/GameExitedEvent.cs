/// <summary>
/// Event that holds the game's final results: whether p1 won, rounds, a surrender flag, life
/// difference and hero life; the constructor overwrites every field default.
/// </summary>
public class GameExitedEvent : GameEventBus.Events.EventBase
{
    public bool p1win = false;
    public int rounds = 0;
    public bool surrendered = false;
    public int lifeDifference = 0;
    public int heroLife = 0;

    public GameExitedEvent(bool p1win, int rounds, bool surrendered, int lifeDifference, int heroLife)
    {
        this.p1win = p1win;
        this.rounds = rounds;
        this.surrendered = surrendered;
        this.lifeDifference = lifeDifference;
        this.heroLife = heroLife;
    }
}
