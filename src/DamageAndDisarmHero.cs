/// <summary>
/// Destroys the weapon of a targeted hero, then deals the inherited damage to that hero if it is
/// still in play. Targeting and the AI accept only the opposing hero, and only while it holds a
/// weapon with durability above zero. Otherwise the AI returns null.
/// </summary>
public class DamageAndDisarmHero : Damage
{
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        if (targetCard is Hero && targetCard.controllingPlayer.currentWeapon)
            targetCard.controllingPlayer.DestroyCard(targetCard.controllingPlayer.currentWeapon);

        if (targetCard is Character && ((Character)targetCard).IsInPlay())
        {
            ((Character)targetCard).TakeDamageFrom(thisCard(), damageAmount, damageType);
        }
    }

    public override bool CanTargetCard(Card targetCard)
    {
        if (targetCard is Hero && targetCard == thisCard().controllingPlayer.GetOpponent().GetHero() && targetCard.controllingPlayer.currentWeapon != null && targetCard.controllingPlayer.currentWeapon.GetCurrentDurability() > 0)
            return true;

        else
            return false;
    }

    //AI logic
    public override Character AIFindTarget()
    {
        if (CanTargetCard(thisCard().controllingPlayer.GetOpponent().GetHero()))
            return thisCard().controllingPlayer.GetOpponent().GetHero();
        else
            return null;
    }
}
