/*
 * Event holding end-of-game results: whether player one won, the round count, whether the game was
 * surrendered, a life difference and a hero life value.
 */
using GameEventBus.Events;

public class GameEndedEvent : EventBase
{
    public bool p1win;
    public int rounds;
    public bool surrendered;
    public int lifeDifference;
    public int heroLife;
    public GameEndedEvent(bool p1win, int rounds, bool surrendered, int lifeDifference, int heroLife)
    {
        this.p1win = p1win;
        this.rounds = rounds;
        this.surrendered = surrendered;
        this.lifeDifference = lifeDifference;
        this.heroLife = heroLife;
    }
}
