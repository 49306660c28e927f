public class Intensify1 : Ability
{
	public int attackToAdd;

	public int lifeToAdd;

	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		// Both sides are buffed equally: each creature gains attackToAdd, and lifeToAdd to max and
		// current life.
		foreach (Creature item in thisCard().controllingPlayer.cardsInPlay)
		{
			item.AddAttack(attackToAdd);
			item.maxLife += lifeToAdd;
			item.SetCurrentLife(item.GetCurrentLife() + lifeToAdd);
		}
		foreach (Creature item2 in thisCard().controllingPlayer.GetOpponent().cardsInPlay)
		{
			item2.AddAttack(attackToAdd);
			item2.maxLife += lifeToAdd;
			item2.SetCurrentLife(item2.GetCurrentLife() + lifeToAdd);
		}
	}
}
