/// <summary>
/// Ability whose function casts its own card to Weapon and equips it on that card's controlling
/// player, passing false.
/// </summary>
public class WeaponBeginsGameEquipped : Ability
{
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        Weapon weapon = (Weapon)thisCard();
        thisCard().controllingPlayer.EquipWeapon(weapon, false);
    }

    public override void OnGameStarted(GameStartedEvent gameEvent)
    {
        base.OnGameStarted(gameEvent);
    }
}
