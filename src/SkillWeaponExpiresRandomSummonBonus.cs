/*
 * When one of the controller's weapons expires, a bus handler stacks a trigger. On resolution it
 * gives one random card in the controller's play area attackToAdd more attack. The handler is
 * subscribed at start and removed on destroy.
 */
using System;
using UnityEngine;

public class SkillWeaponExpiresRandomSummonBonus : Ability
{
    public int attackToAdd;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        if (this.thisCard().controllingPlayer.cardsInPlay.Count > 0)
        {
            // Integer Range excludes the upper bound, so any index from 0 to Count-1 can be
            // picked. Whatever card is picked is cast to Creature.
            Creature creature = (Creature)this.thisCard().controllingPlayer.cardsInPlay[UnityEngine.Random.Range(0, this.thisCard().controllingPlayer.cardsInPlay.Count)];
            creature.SetCurrentAttack(creature.GetUnmodifiedCurrentAttack() + this.attackToAdd);
        }
    }

    protected override void OtherStartItems()
    {
        base.OtherStartItems();
        base.GC().Bus.Subscribe<WeaponExpiredEvent>(new Action<WeaponExpiredEvent>(this.OnWeaponExpired));
    }

    protected override void OtherOnDestroyItems()
    {
        base.OtherOnDestroyItems();
        base.GC().Bus.Unsubscribe<WeaponExpiredEvent>(new Action<WeaponExpiredEvent>(this.OnWeaponExpired));
    }

    private void OnWeaponExpired(WeaponExpiredEvent gameEvent)
    {
        if (gameEvent.card.controllingPlayer == this.thisCard().controllingPlayer)
        {
            base.GC().StackTrigger(this);
        }
    }
}
