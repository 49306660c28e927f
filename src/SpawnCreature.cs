/*
 * Summons fresh, non-collectible copies of a creature template for the controller.
 */
using System;
using UnityEngine;

public class SpawnCreature : Ability
{
    public Creature creatureToSummon;
    public int copiesToSummon;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        // Copies are capped by the room left under seven cards in play. With 5 in play and 3
        // asked, 2 are summoned. With 7 or more in play, none are.
        int count = Mathf.Min(this.copiesToSummon, Mathf.Max(0, 7 - thisCard().controllingPlayer.cardsInPlay.Count));
        for (int i = 0; i < count; i++)
        {
            Card c = this.thisCard().controllingPlayer.CreateCardFromTemplate(this.creatureToSummon);
            c.collectible = false;
            this.thisCard().controllingPlayer.SummonCreature((Creature)c);
        }
    }
}
