/// <summary>
/// When the base turn-end handling runs while this sigil is in play, it lowers the opposing hero's
/// life by lifeToReduce through SetCurrentLife rather than through damage. For example, 20 life
/// with lifeToReduce 2 becomes 18.
/// </summary>
public class SigilEnemyHeroLosesLife : Ability
{
    public int lifeToReduce;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        thisCard().controllingPlayer.GetOpponent().GetHero().SetCurrentLife(thisCard().controllingPlayer.GetOpponent().GetHero().GetCurrentLife() - lifeToReduce);
    }

    public override void OnTurnEnded(TurnEndedEvent gameEvent)
    {
        if (((Sigil)thisCard()).IsInPlay())
        {
            base.OnTurnEnded(gameEvent);
        }
    }
}
