/*
 * Sends damageToDeal, using the incoming damage type, back at any character of the current player
 * that deals more than 0 damage to the carrying card. originatingCard is the source. At resolution
 * the hit is skipped if the attacker has left play.
 */
using UnityEngine;

public class ReflectDamage : CardEffect {
	public Character targetChar;
 	public int damageToDeal;
 	public DamageType damageType;
  public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard) {
    if (this.targetChar.IsInPlay()) {
    this.targetChar.TakeDamageFrom(this.originatingCard, this.damageToDeal, this.damageType, null, false, false);
    }
	}
  public override void OnCharacterDamaged(CharacterDamagedEvent gameEvent) {
    if (gameEvent.amount > 0 && gameEvent.defenderCard == this.thisCard() && gameEvent.attackerCard is Character && gameEvent.attackerCard.controllingPlayer == GC().GetCurrentPlayer())
    {
    this.damageType = gameEvent.damageType;
    // Attacker and type are held on the effect until the trigger resolves, and a later event
    // overwrites them.
    this.targetChar = (Character) gameEvent.attackerCard;
    GC().StackTrigger(this);
    }
	}
}
