/// <summary>
/// Weapon whose attack is reported as its current durability.
/// </summary>
public class EnduringHammer : Weapon
{
    public override int GetCurrentAttack()
    {
        return GetCurrentDurability();
    }
}
