/// <summary>
/// While this card is the controller's equipped weapon, each heal to the controller's hero stores
/// the healed amount. It then triggers that much damage to the opposing hero, using the inherited
/// damageType but ignoring damageAmount.
/// </summary>
public class DamageEnemyHeroOnHeroHealEquip : Damage
{
    private int newDamageAmount;
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        thisCard().controllingPlayer.GetOpponent().GetHero().TakeDamageFrom(thisCard(), newDamageAmount, damageType);
    }

    public override void OnCharacterHealed(CharacterHealedEvent gameEvent)
    {
        if(gameEvent.targetCard == thisCard().controllingPlayer.GetHero() && thisCard().controllingPlayer.currentWeapon == thisCard())
        {
            newDamageAmount = gameEvent.amount;
            GC().StackTrigger(this);
        }
    }
}
