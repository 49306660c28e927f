/*
 * Gives the controlling player's hero armorAmount armor, passing this card as the source of the
 * armor.
 */
using System.Collections.Generic;

public class AddArmorToHero : Ability
{
    public int armorAmount;
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        // Only Hero targets are affected, so a target that is not a Hero does nothing.
        if (targetCard is Hero hero)
        {
            hero.AddArmor(thisCard(), armorAmount);
        }
    }
    public override List<Card> CalculateTargets(Character target = null)
    {
        List<Card> targets = new List<Card>();
        targets.Add(thisCard().controllingPlayer.GetHero());
        return targets;
    }
}
