/*
 * When the controller's hero counterattacks a character while this sigil is in play, every enemy
 * creature takes damage of the counterattack's amount and type. Without isUnlimited, this fires at
 * most once per turn: OnBeforeTurnStarted sets triggersRemaining to 1 and each trigger spends it.
 */
using System;

public class SigilSweepingCounter1 : Damage
{
    private int triggersRemaining;

    public bool isUnlimited;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        foreach (Card card in thisCard().controllingPlayer.GetOpponent().cardsInPlay)
        {
            ((Creature)card).TakeDamageFrom(thisCard(), damageAmount, damageType, null, false, false);
        }
    }

    public override void OnCharacterDamaged(CharacterDamagedEvent gameEvent)
    {
        if (gameEvent.attackerCard == thisCard().controllingPlayer.GetHero() && gameEvent.defenderCard is Character && gameEvent.isCounterAttack && ((Sigil)thisCard()).IsInPlay())
        {
            // triggersRemaining starts at 0, so nothing fires before the first turn-start reset
            // unless isUnlimited is set.
            if (triggersRemaining > 0 || isUnlimited)
            {
                // With isUnlimited set, the count keeps dropping below zero, and the isUnlimited
                // check alone lets each later trigger through.
                triggersRemaining--;
                damageType = gameEvent.damageType;
                damageAmount = gameEvent.amount;
                GC().StackTrigger(this);
            }
        }
    }

    protected override void OtherStartItems()
    {
        base.OtherStartItems();
        GC().Bus.Subscribe<BeforeTurnStartedEvent>(new Action<BeforeTurnStartedEvent>(OnBeforeTurnStarted));
    }

    protected override void OtherOnDestroyItems()
    {
        base.OtherOnDestroyItems();
        GC().Bus.Unsubscribe<BeforeTurnStartedEvent>(new Action<BeforeTurnStartedEvent>(OnBeforeTurnStarted));
    }

    private void OnBeforeTurnStarted(BeforeTurnStartedEvent gameEvent)
    {
        triggersRemaining = 1;
    }
}
