/*
 * Raises this weapon's attack by damageToGain each time its controller casts a spell while the
 * weapon is equipped. OtherStartItems subscribes OnCastableCast to the game bus, and
 * OtherOnDestroyItems unsubscribes it. The handler only stacks a trigger, and AbilityFunction
 * applies the bonus when that trigger resolves.
 */
using System.Collections.Generic;

public class GainWeaponDamageEquipPerSpell : Ability
{
	public int damageToGain = 1;

	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		((Weapon)thisCard()).SetCurrentAttack(((Weapon)thisCard()).GetCurrentAttack() + damageToGain);
	}

	public override List<Card> CalculateTargets(Character target = null)
	{
		List<Card> targets = new List<Card>();
		// Targets the controller's hero only while this card is the current weapon; otherwise the
		// list comes back empty.
		if (thisCard().controllingPlayer.currentWeapon == thisCard())
		{
			targets.Add(thisCard().controllingPlayer.GetHero());
		}
		return targets;
	}

	protected override void OtherStartItems()
	{
		base.OtherStartItems();
		GC().Bus.Subscribe<CastableCastEvent>(OnCastableCast);
	}

	protected override void OtherOnDestroyItems()
	{
		base.OtherOnDestroyItems();
		GC().Bus.Unsubscribe<CastableCastEvent>(OnCastableCast);
	}

	private void OnCastableCast(CastableCastEvent gameEvent)
	{
		if (gameEvent.card is Spell && gameEvent.card.controllingPlayer == thisCard().controllingPlayer && ((Weapon)thisCard()).IsEquipped())
		{
			GC().StackTrigger(this);
		}
	}
}
