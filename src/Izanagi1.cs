/// <summary>
/// Boosts this creature's attack and life when it is summoned. It does so again whenever its
/// controller summons a Ninja-tagged creature while this one is in play.
/// </summary>
public class Izanagi1 : Ability
{
	public int attackToAdd;

	public int lifeToAdd;

	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if (((Creature)thisCard()).IsInPlay())
		{
			// Zero or negative settings are skipped, so these stats are never lowered.
			if (attackToAdd > 0)
			{
				((Creature)thisCard()).AddAttack(attackToAdd);
			}
			if (lifeToAdd > 0)
			{
				((Creature)thisCard()).maxLife += lifeToAdd;
				((Creature)thisCard()).SetCurrentLife(((Creature)thisCard()).GetCurrentLife() + lifeToAdd);
			}
		}
	}

	public override void OnCreatureSummoned(CreatureSummonedEvent gameEvent)
	{
		// The grouping lets this card's own summoning trigger regardless of the other conditions.
		if ((gameEvent.playerWhoSummoned == thisCard().controllingPlayer && gameEvent.creature.hasTag(CardTag.Ninja) && ((Creature)thisCard()).IsInPlay()) || gameEvent.creature == thisCard())
		{
			GC().StackTrigger(this);
		}
	}
}
