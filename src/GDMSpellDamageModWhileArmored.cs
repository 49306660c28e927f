/*
 * Damage modifier for spells controlled by the same player as originatingCard, active only while
 * the hero of the carrying card's controller has armor above 0. It listens for armor removal and
 * armor damage events and removes itself from its card once that armor is exactly 0.
 */
using System.Linq;
using UnityEngine;

public class GDMSpellDamageModWhileArmored : GlobalDamageModification {
    public override int ModifiedDamageAmount(DamageType incomingDamageType, int damageAmount, Card sourceCard, Card targetCard, bool isCounter) {
        // The side is taken from originatingCard while the armor is read from the carrier's hero.
        // The base class's own/enemy flags and cardType are not consulted here.
        if (sourceCard is Spell && (sourceCard.controllingPlayer == this.originatingCard.controllingPlayer && this.thisCard().controllingPlayer.GetHero().GetCurrentArmor() > 0) ) {
			if (incomingDamageType == this.damageType || this.damageType == DamageType.Any) { return Mathf.Max(0, damageAmount + this.damageModificationAmount); }
		}
		return damageAmount;
	}
	/// <summary>
	/// Subscribed here and unsubscribed in OtherOnDestroyItems with the same handlers, so the two
	/// lists must stay matched.
	/// </summary>
	protected override void OtherStartItems() {
		base.OtherStartItems();
        GC().Bus.Subscribe<HeroArmorRemovedEvent>(this.OnArmorReduced);
		GC().Bus.Subscribe<HeroArmorDamagedEvent>(this.OnArmorDamaged);
	}
	protected override void OtherOnDestroyItems() {
		base.OtherOnDestroyItems();
        GC().Bus.Unsubscribe<HeroArmorRemovedEvent>(this.OnArmorReduced);
		GC().Bus.Unsubscribe<HeroArmorDamagedEvent>(this.OnArmorDamaged);
	}
	private void OnArmorDamaged(HeroArmorDamagedEvent gameEvent) {
        // Only armor of exactly 0 removes the effect; any armor left keeps it.
        if ( this.thisCard().controllingPlayer.GetHero().GetCurrentArmor() == 0 ) { ( (Character) this.thisCard() ).RemoveCardEffect(this); }
    }
    private void OnArmorReduced(HeroArmorRemovedEvent gameEvent) {
        if ( this.thisCard().controllingPlayer.GetHero().GetCurrentArmor() == 0 ) { ( (Character) this.thisCard() ).RemoveCardEffect(this); }
    }
}
