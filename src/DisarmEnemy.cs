/// <summary>
/// Destroys the opponent's equipped weapon if there is one, ignoring the given target.
/// </summary>
public class DisarmEnemy : Ability
{
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
		Hero newTarget = thisCard().controllingPlayer.GetOpponent().GetHero();
		if (newTarget.controllingPlayer.currentWeapon)
		{
			newTarget.controllingPlayer.DestroyCard(newTarget.controllingPlayer.currentWeapon);
		}
    }
	
}
