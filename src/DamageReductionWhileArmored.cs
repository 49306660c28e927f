/*
 * Reduces matching damage only while the controlling hero has armor. It can be limited to spell,
 * artifact and sigil sources, or to ranged hero attacks. Through armor events, the effect removes
 * itself from its card once the armor reaches zero.
 */
using UnityEngine;

public class DamageReductionWhileArmored : DamageReduction {
	public bool fromSpellsArtifactsSigilsOnly;
	public bool rangedOnly;

	public override int ModifiedDamageAmount(DamageType incomingDamageType, int damageAmount, Card sourceCard, bool isCounterAttack)
	{
		// This mode checks only source kind, armor and type. rangedOnly is ignored here.
		if(fromSpellsArtifactsSigilsOnly)
		{
			if((sourceCard is Spell || sourceCard is Artifact || sourceCard is Sigil) && thisCard().controllingPlayer.GetHero().GetCurrentArmor() > 0 && (incomingDamageType == damageType || damageType == DamageType.Any))
			{
				return Mathf.Max(0, damageAmount - damageReductionAmount);
			}
		}
		else
		{
			if(thisCard().controllingPlayer.GetHero().GetCurrentArmor() > 0 && (incomingDamageType == damageType || damageType == DamageType.Any))
			{
				// Without rangedOnly, any source qualifies. With it, only a hero wielding a ranged
				// weapon does.
				if (!rangedOnly || (sourceCard is Hero && sourceCard.controllingPlayer.currentWeapon && sourceCard.controllingPlayer.currentWeapon.isRanged))
				{
					return Mathf.Max(0, damageAmount - damageReductionAmount);
				}
			}
		}
		return damageAmount;
	}

	/// <summary>
	/// Both armor events are subscribed here and unsubscribed in OtherOnDestroyItems. The two lists
	/// must stay paired so no handler outlives the effect.
	/// </summary>
	protected override void OtherStartItems()
	{
		base.OtherStartItems();
		GC().Bus.Subscribe<HeroArmorRemovedEvent>(OnArmorReduced);
		GC().Bus.Subscribe<HeroArmorDamagedEvent>(OnArmorDamaged);
	}

	protected override void OtherOnDestroyItems()
	{
		base.OtherOnDestroyItems();
		GC().Bus.Unsubscribe<HeroArmorRemovedEvent>(OnArmorReduced);
		GC().Bus.Unsubscribe<HeroArmorDamagedEvent>(OnArmorDamaged);
	}

	/// <summary>
	/// Armor can reach zero through damage or removal, so both handlers run the same check. The
	/// cast assumes the effect is on a Character.
	/// </summary>
	private void OnArmorDamaged(HeroArmorDamagedEvent gameEvent)
	{
		if(thisCard().controllingPlayer.GetHero().GetCurrentArmor() == 0)
		{
			((Character)thisCard()).RemoveCardEffect(this);
		}
	}

	private void OnArmorReduced(HeroArmorRemovedEvent gameEvent)
	{
		if(thisCard().controllingPlayer.GetHero().GetCurrentArmor() == 0)
		{
			((Character)thisCard()).RemoveCardEffect(this);
		}
	}
}
