using UnityEngine;

public class WolfPack : Creature
{ 
    /// <summary>
    /// Attack equals current life, never below 0; the defender is ignored.
    /// </summary>
    public override int GetCurrentAttack(Character defender = null)
    {
        // BRUTAL RAGE Special Ability
       return Mathf.Max(0, GetCurrentLife());
    }
}
