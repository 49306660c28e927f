/*
 * At the end of its controller's turn, a creature in play stacks this trigger with itself as the
 * only target. It gains attackToAdd attack and lifeToAdd to both its maximum and its current life.
 */
using System.Collections.Generic;
public class CreatureGainsAttackDamageAndLifeAtEndTurn : Ability
{
    public int attackToAdd;
    public int lifeToAdd;
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        // Raising max and current life by the same amount keeps the damage already taken. For
        // example, a creature at 3 of 5 life with +2 ends at 5 of 7.
        if (targetCard is Creature && ((Creature)targetCard).IsInPlay())
        {
            ((Creature)targetCard).AddAttack(attackToAdd);
            ((Creature)targetCard).maxLife += lifeToAdd;
            ((Creature)targetCard).SetCurrentLife(((Creature)targetCard).GetCurrentLife() + lifeToAdd);
        }
    }

    public override List<Card> CalculateTargets(Character target = null)
    {
        List<Card> toReturn = new List<Card>();
        toReturn.Add(thisCard());
        return toReturn;
    }

    public override void OnTurnEnded(TurnEndedEvent gameEvent)
    {
        if (gameEvent.player == thisCard().controllingPlayer && ((Creature)thisCard()).IsInPlay())
            GC().StackTrigger(this);
    }
}
