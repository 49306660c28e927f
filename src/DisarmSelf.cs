/// <summary>
/// Destroys the controller's own equipped weapon if there is one, ignoring the given target.
/// </summary>
public class DisarmSelf : Ability
{
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
	    Hero newTarget = thisCard().controllingPlayer.GetHero();
	    if (newTarget.controllingPlayer.currentWeapon)
	    {
		    newTarget.controllingPlayer.DestroyCard(newTarget.controllingPlayer.currentWeapon);
	    }
    }
}
