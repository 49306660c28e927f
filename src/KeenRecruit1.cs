/// <summary>
/// At the end of its controller's turn, while in play, adds modifyAttackAmount to the attack of the
/// controller's equipped weapon. With no weapon nothing happens.
/// </summary>
public class KeenRecruit1 : Ability
{
	public int modifyAttackAmount = 1;

	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if (thisCard().controllingPlayer.currentWeapon != null)
		{
			// The bonus builds up every turn, so 1 per turn gives +3 after three turns.
			thisCard().controllingPlayer.currentWeapon.SetCurrentAttack(thisCard().controllingPlayer.currentWeapon.GetCurrentAttack() + modifyAttackAmount);
		}
	}

	public override void OnTurnEnded(TurnEndedEvent gameEvent)
	{
		if (gameEvent.player == thisCard().controllingPlayer && ((Creature)thisCard()).IsInPlay())
		{
			GC().StackTrigger(this);
		}
	}
}
