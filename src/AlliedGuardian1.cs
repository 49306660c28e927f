/*
 * Gives the controller's hero armor equal to the damage this card last dealt: OnCharacterDamaged
 * records the amount and AbilityFunction spends it.
 */
using UnityEngine;

public class AlliedGuardian1 : Ability
{
    /// <summary>
    /// Stays 0 until this card deals damage, and each positive hit overwrites it, so hits of 2 and
    /// then 4 leave 4.
    /// </summary>
    private int armorAmount;
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        thisCard().controllingPlayer.GetHero().AddArmor(thisCard(), armorAmount);
    }
    public override void OnCharacterDamaged(CharacterDamagedEvent gameEvent)
    {
        if (gameEvent.amount > 0 && gameEvent.attackerCard == thisCard())
        {
            armorAmount = gameEvent.amount;
        }
    }
 
}
