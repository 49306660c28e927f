/*
 * Deals the inherited damage to the opposing hero and the same amount to one random opposing card
 * in play, if there is any. Integer Random.Range picks an index from 0 to Count-1.
 */
using UnityEngine;
public class DamageEnemyHeroAndRandomEnemySummon : Damage
{
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        thisCard().controllingPlayer.GetOpponent().GetHero().TakeDamageFrom(thisCard(), damageAmount, damageType);
        if (thisCard().controllingPlayer.GetOpponent().cardsInPlay.Count > 0)
            ((Creature)thisCard().controllingPlayer.GetOpponent().cardsInPlay[Random.Range(0, thisCard().controllingPlayer.GetOpponent().cardsInPlay.Count)]).TakeDamageFrom(thisCard(), damageAmount, damageType);

    }
}
