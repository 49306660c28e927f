/// <summary>
/// Removes armorToRemove armor from the opposing hero, with this card as the source. Then, if the
/// opponent has a weapon equipped, it shortens that weapon's duration.
/// </summary>
public class Corrosion1 : Ability
{
    public int armorToRemove;
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        thisCard().controllingPlayer.GetOpponent().GetHero().RemoveArmor(thisCard(),armorToRemove);
        if (thisCard().controllingPlayer.GetOpponent().currentWeapon != null)
        {
            thisCard().controllingPlayer.GetOpponent().currentWeapon.ReduceDuration(false);
        }
    }
}
