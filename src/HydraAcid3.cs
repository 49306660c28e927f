/// <summary>
/// When this creature attacks a character while its life is at least maxLife times lifeThreshold,
/// applies cardEffect to the attacked character.
/// </summary>
public class HydraAcid3 : ApplyCardEffect
{
	/// <summary>
	/// Stored at attack time because AbilityFunction ignores its own targetCard and applies the
	/// effect to this character instead.
	/// </summary>
	private Character newTargetCard;

	public float lifeThreshold;

	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if (newTargetCard.IsInPlay())
		{
			newTargetCard.ApplyCardEffect(cardEffect, this);
		}
	}

	public override void OnCharacterAttacks(CharacterAttacksEvent gameEvent)
	{
		// With maxLife 10 and lifeThreshold 0.5, this creature needs 5 or more life to trigger.
		if (gameEvent.sourceCard == thisCard() && gameEvent.targetCard is Character && ((Creature)thisCard()).GetCurrentLife() >= ((Creature)thisCard()).maxLife * lifeThreshold)
		{
			newTargetCard = (Character)gameEvent.targetCard;
			GC().StackTrigger(this);
		}
	}
}
