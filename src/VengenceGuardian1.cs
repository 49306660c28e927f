/*
 * Creature ability that listens for card effect removals from its Start hook until its destroy
 * hook. When an effect of the same class as cardEffectTemplate leaves this card, it stacks a
 * trigger that deals this creature's current life as Divine damage to every opposing card in play
 * and then destroys this card.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class VengenceGuardian1 : Ability
{    
    public CardEffect cardEffectTemplate;
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        // Life is read once before any hit; for example, a guardian at 4 life deals 4 to each
        // enemy.
        int damageToDeal = ((Creature)thisCard()).GetCurrentLife();
        // Looping over a snapshot keeps the loop valid if hits change cardsInPlay.
        foreach(Card cardToTakeDamage in thisCard().controllingPlayer.GetOpponent().cardsInPlay.ToArray())
        {
            ((Creature)cardToTakeDamage).TakeDamageFrom(thisCard(), damageToDeal, DamageType.Divine);
        }
        thisCard().controllingPlayer.DestroyCard(thisCard());
    }

    protected override void OtherStartItems()
    {
        base.OtherStartItems();
        GC().Bus.Subscribe<CardEffectRemovedEvent>(OnCardEffectRemoved);
    }

    /// <summary>
    /// Unsubscribes the handler that OtherStartItems added, so a destroyed card no longer reacts to
    /// removals.
    /// </summary>
    protected override void OtherOnDestroyItems()
    {
        base.OtherOnDestroyItems();
        GC().Bus.Unsubscribe<CardEffectRemovedEvent>(OnCardEffectRemoved);
    }

    private void OnCardEffectRemoved(CardEffectRemovedEvent gameEvent)
    {
        // Matches on runtime type, not on the instance, so any removed effect of the template's
        // class counts.
        if(gameEvent.card == thisCard() && gameEvent.cardEffect.GetType() == cardEffectTemplate.GetType())
        {
            GC().StackTrigger(this);
        }
    }
}
