/*
 * Builds a weapon from weaponTemplate and equips it on the caster's controller, or on the opponent
 * when toOpponent is set.
 */
using UnityEngine;

public class EquipWeapon : Ability {
    public bool toOpponent;
    public Weapon weaponTemplate;
    public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
     {
         if (toOpponent)
         {

             // The receiving player both creates the copy and equips it.
             Weapon weapon = (Weapon) this.thisCard().controllingPlayer.GetOpponent().CreateCardFromTemplate(this.weaponTemplate);
             this.thisCard().controllingPlayer.GetOpponent().EquipWeapon(weapon);
         }
         else
         {
             Weapon weapon = (Weapon) this.thisCard().controllingPlayer.CreateCardFromTemplate(this.weaponTemplate);
             this.thisCard().controllingPlayer.EquipWeapon(weapon);
         }

	}
}
