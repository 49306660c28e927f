/// <summary>
/// While held in its controller's hand at the start of that player's turn, it triggers necrotic
/// damage to the controller's own hero. The damage equals the summed modified mana costs of all
/// weapons in hand when it resolves. With notTurn0 set, it skips round 0.
/// </summary>
public class DamageHeroIfInHandBasedOnCostOfWeaponHandCards : Ability
{
    //has to be in the hand at the start of the turn
    public bool notTurn0;
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        int dmg = 0;
        foreach (Card c in thisCard().controllingPlayer.cardsInHand)
        {
            if (c is Weapon)
                dmg += c.GetModifiedManaCost();
        }
        thisCard().controllingPlayer.GetHero().TakeDamageFrom(thisCard(), dmg, DamageType.Necrotic);
    }

    public override void OnTurnStarted(TurnStartedEvent gameEvent)
    {
        if (gameEvent.currentPlayer == thisCard().controllingPlayer)
        {
            if(thisCard().controllingPlayer.cardsInHand.Contains(thisCard()))
            {
                if (!notTurn0 || GC().GetCurrentRound() > 0)
                    GC().StackTrigger(this);
            }
        }
    }
}
