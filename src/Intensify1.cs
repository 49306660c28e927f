/// <summary>
/// Adds attackToAdd attack, plus lifeToAdd to both max and current life, to every creature on both
/// sides.
/// </summary>
public class Intensify1 : Ability
{
	public int attackToAdd;

	public int lifeToAdd;

	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		foreach (Creature creature in thisCard().controllingPlayer.cardsInPlay)
		{
			creature.AddAttack(attackToAdd);
			// Max life rises along with current life, so a creature at 1 of 3 life with lifeToAdd
			// 2 ends at 3 of 5.
			creature.maxLife += lifeToAdd;
			creature.SetCurrentLife(creature.GetCurrentLife() + lifeToAdd);
		}
		foreach (Creature creature in thisCard().controllingPlayer.GetOpponent().cardsInPlay)
		{
			creature.AddAttack(attackToAdd);
			creature.maxLife += lifeToAdd;
			creature.SetCurrentLife(creature.GetCurrentLife() + lifeToAdd);
		}
	}
}
