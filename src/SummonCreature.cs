/*
 * Summons copiesToSummon new creatures from one template, for the controller or, when forOpponent
 * is set, for the opponent.
 */
using UnityEngine;

public class SummonCreature : Ability
{
    public Creature creatureToSummon;
    public int copiesToSummon;
    public bool forOpponent;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        for (int i = 0; i < this.copiesToSummon; i++)
        {
            if (!this.forOpponent)
            {
                Card card = this.thisCard().controllingPlayer.CreateCardFromTemplate(this.creatureToSummon);
                this.thisCard().controllingPlayer.SummonCreature((Creature)card);
            }
            else
            {
                // In both branches, the player who summons the card is the one who creates it.
                Card card = this.thisCard().controllingPlayer.GetOpponent().CreateCardFromTemplate(this.creatureToSummon);
                this.thisCard().controllingPlayer.GetOpponent().SummonCreature((Creature)card);
            }
        }
    }
}
