/*
 * Subscribes to weapon expiry at start and unsubscribes on destroy. When a weapon of its
 * controller expires while this creature is in play, it stores that weapon and queues itself;
 * resolving raises max life and heals by the weapon's initial durability and raises attack by its
 * initial attack.
 */
using UnityEngine;

public class BraveRecruit1 : Ability
{
	private Weapon expiredWeapon;
	public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		int bonusLife = expiredWeapon.initialDurability;
		int bonusAttack = expiredWeapon.initialAttack;
		if (((Creature)thisCard()).IsInPlay ()) {
			if (bonusLife > 0) {
				((Creature)thisCard ()).maxLife += bonusLife;
				((Creature)thisCard ()).RestoreLifeFrom (thisCard (), bonusLife);
			}
			// Builds on the unmodified attack, so base 2 with initial attack 3 becomes 5.
			if (bonusAttack > 0) {
				((Creature)thisCard ()).SetCurrentAttack(((Creature)thisCard ()).GetUnmodifiedCurrentAttack () + bonusAttack);
			}
		}
	}

	protected override void OtherStartItems ()
	{
		base.OtherStartItems ();

		GC ().Bus.Subscribe<WeaponExpiredEvent> (OnWeaponExpired);
	}

	protected override void OtherOnDestroyItems ()
	{
		base.OtherOnDestroyItems ();

		GC ().Bus.Unsubscribe<WeaponExpiredEvent> (OnWeaponExpired);
	}

	private void OnWeaponExpired(WeaponExpiredEvent gameEvent) {
		if (((Creature)thisCard()).IsInPlay() && gameEvent.card.controllingPlayer == thisCard().controllingPlayer) {
			expiredWeapon = gameEvent.card;
			GC().StackTrigger(this);
		}
	}
}
