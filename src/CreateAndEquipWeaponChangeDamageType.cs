/// <summary>
/// Creates a non-collectible weapon from weaponTemplate, overrides its damage type with damageType,
/// and gives it one extra initial attack when that type is Arcane. These changes are made before
/// the weapon is equipped. Targeting accepts only the controller's hero, and only when its current
/// weapon was not made from that template.
/// </summary>
public class CreateAndEquipWeaponChangeDamageType : Ability
{
    public Weapon weaponTemplate;
    public DamageType damageType;
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        Weapon newCard = (Weapon)thisCard().controllingPlayer.CreateCardFromTemplate(weaponTemplate);
        newCard.collectible = false;
        newCard.damageType = damageType;
        if (damageType == DamageType.Arcane)
            newCard.initialAttack++;
        thisCard().controllingPlayer.EquipWeapon(newCard, false);
    }

    public override bool CanTargetCard(Card targetCard)
    {
        if (targetCard == thisCard().controllingPlayer.GetHero() && (thisCard().controllingPlayer.currentWeapon == null || thisCard().controllingPlayer.currentWeapon.originalTemplate != weaponTemplate))
            return true;

        return false;
    }
}
