/*
 * Attack bonus of modifiedDamage times the number of cards the controller has in play. It
 * subscribes to summon and destroy events and publishes a status change for its card after each
 * one, so listeners learn the bonus may have changed.
 */
using UnityEngine;

public class ModifyAttackForFriendlySummons : ModifyAttack
{
    public override int GetModifiedAmount (Character defender) {
        int quantity = this.thisCard().controllingPlayer.cardsInPlay.Count;
        // Example: modifiedDamage 1 with 3 cards in play gives 3, and an empty board gives 0.
        return this.modifiedDamage * quantity;
    }
  protected override void OtherStartItems () {
		    base.OtherStartItems ();
		    // These handlers are removed in OtherOnDestroyItems, and the two lists must match.
		    GC().Bus.Subscribe<CreatureSummonedEvent>(this.OnCreatureSummoned);
        GC().Bus.Subscribe<CardDestroyedEvent>(this.OnCardDestroyed);
	  }

	  protected override void OtherOnDestroyItems () {
		    base.OtherOnDestroyItems ();
		    GC().Bus.Unsubscribe<CreatureSummonedEvent>(this.OnCreatureSummoned);
        GC().Bus.Unsubscribe<CardDestroyedEvent>(this.OnCardDestroyed);
	  }

    public override void OnCreatureSummoned(CreatureSummonedEvent gameEvent) {
      base.OnCreatureSummoned(gameEvent);
      // Published after every summon, whichever player summoned.
      GC().Bus.Publish<CardStatusChangedEvent>( new CardStatusChangedEvent(this.thisCard()) );
    }

    public override void OnCardDestroyed(CardDestroyedEvent gameEvent)
    {
        base.OnCardDestroyed(gameEvent);
        GC().Bus.Publish<CardStatusChangedEvent>( new CardStatusChangedEvent(this.thisCard()) );
    }
}
