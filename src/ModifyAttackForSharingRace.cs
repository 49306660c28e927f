/*
 * Attack bonus that counts race matches across both heroes and both sides' cards in play, then
 * multiplies modifiedDamage by that count. After every creature summon or card destruction it
 * publishes a status change for its card.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ModifyAttackForSharingRace : ModifyAttack
{
    public List<Race> races = new List<Race>();
    public override int GetModifiedAmount (Character defender) {
        int quantity = 0;
        // Each listed race is counted separately, so a character matching two listed races adds 2,
        // and a race listed twice counts twice.
        foreach (Race race in this.races) {
            if ( this.thisCard().controllingPlayer.GetHero().race.Contains(race) ) { quantity ++; }
            if ( this.thisCard().controllingPlayer.GetOpponent().GetHero().race.Contains(race) ) { quantity ++; }
            // Example: races holding only Orc, an Orc own hero and two Orc creatures on the
            // opposing side give a count of 3.
            foreach (Character card in this.thisCard().controllingPlayer.cardsInPlay) { if (card.race.Contains(race)) { quantity ++; } }
            foreach (Character card in this.thisCard().controllingPlayer.GetOpponent().cardsInPlay) { if (card.race.Contains(race)) { quantity ++; } }
        }
        return this.modifiedDamage * quantity;
    }
  	protected override void OtherStartItems () {
  		    base.OtherStartItems ();
  		    // Subscribed here and removed in OtherOnDestroyItems; the two lists must match.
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
        // Published unconditionally after the base handler runs.
        GC().Bus.Publish<CardStatusChangedEvent>( new CardStatusChangedEvent(this.thisCard()) );
      }

      public override void OnCardDestroyed(CardDestroyedEvent gameEvent)
      {
          base.OnCardDestroyed(gameEvent);
          GC().Bus.Publish<CardStatusChangedEvent>( new CardStatusChangedEvent(this.thisCard()) );
      }
}
