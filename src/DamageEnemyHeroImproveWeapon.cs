/// <summary>
/// Keeps DamageEnemyHero's opposing-hero targeting. After damaging a target that is still in play,
/// it adds one to the current attack of the controller's equipped weapon. With no weapon, that step
/// is skipped.
/// </summary>
public class DamageEnemyHeroImproveWeapon : DamageEnemyHero
{
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        if (targetCard is Character && ((Character)targetCard).IsInPlay())
        {
            ((Character)targetCard).TakeDamageFrom(thisCard(), damageAmount, damageType);
            if (thisCard().controllingPlayer.currentWeapon != null)
                thisCard().controllingPlayer.currentWeapon.SetCurrentAttack(thisCard().controllingPlayer.currentWeapon.GetCurrentAttack() + 1);
        }
    }
}
