/// <summary>
/// When this creature attacks with life at least maxLife times lifeThreshold, calls
/// ReduceDuration(false) on the opponent's equipped weapon, if there is one.
/// </summary>
public class HydraFireHead2 : Ability
{
	public float lifeThreshold;

	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if (thisCard().controllingPlayer.GetOpponent().currentWeapon)
		{
			thisCard().controllingPlayer.GetOpponent().currentWeapon.ReduceDuration(false);
		}
	}

	public override void OnCharacterAttacks(CharacterAttacksEvent gameEvent)
	{
		// A lifeThreshold of 1 means the creature must be at full life.
		if (gameEvent.sourceCard == thisCard() && ((Creature)thisCard()).GetCurrentLife() >= ((Creature)thisCard()).maxLife * lifeThreshold)
		{
			GC().StackTrigger(this);
		}
	}
}
