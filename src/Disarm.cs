/// <summary>
/// Destroys the weapon equipped by the opponent's hero. Only that hero can be targeted, and only
/// while its weapon has durability above 0; the AI targets it whenever allowed.
/// </summary>
public class Disarm : Ability
{
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
	    // Only re-checks that a weapon exists, not its durability, when resolving.
	    if (targetCard is Hero && targetCard.controllingPlayer.currentWeapon)
	    {
		    targetCard.controllingPlayer.DestroyCard(targetCard.controllingPlayer.currentWeapon);
	    }
    }

    public override bool CanTargetCard(Card targetCard)
    {
	    // Every condition must hold; your own hero, or an enemy with no weapon or a 0-durability
	    // weapon, is rejected.
	    if (targetCard is Hero && targetCard == thisCard().controllingPlayer.GetOpponent().GetHero() && targetCard.controllingPlayer.currentWeapon != null && targetCard.controllingPlayer.currentWeapon.GetCurrentDurability() > 0)
	    {
		    return true;
	    }

	    return false;
    }

    public override Character AIFindTarget()
    {
	    if (CanTargetCard(thisCard().controllingPlayer.GetOpponent().GetHero()))
	    {
		    return thisCard().controllingPlayer.GetOpponent().GetHero();
	    }
	    return null;
    }
	
}
