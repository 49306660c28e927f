/// <summary>
/// Builds a non-collectible weapon from weaponTemplate and equips it for the controller. Only the
/// controller's own hero is a valid target, and only when it is not already wielding a weapon made
/// from that template. With mustHaveNoWeapon set, the hero must hold no weapon at all.
/// </summary>
public class CreateAndEquipWeapon : Ability
{
    public Weapon weaponTemplate;
    public bool mustHaveNoWeapon;
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        Card newCard = thisCard().controllingPlayer.CreateCardFromTemplate(weaponTemplate);
        newCard.collectible = false;
        thisCard().controllingPlayer.EquipWeapon((Weapon)newCard, false);
    }

    public override bool CanTargetCard(Card targetCard)
    {
        if ((mustHaveNoWeapon && thisCard().controllingPlayer.currentWeapon == null || !mustHaveNoWeapon) &&  targetCard == thisCard().controllingPlayer.GetHero() && (thisCard().controllingPlayer.currentWeapon == null || thisCard().controllingPlayer.currentWeapon.originalTemplate != weaponTemplate))
            return true;

        return false;
    }
}
