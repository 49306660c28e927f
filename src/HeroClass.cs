/// <summary>
/// Playable hero classes numbered explicitly from Warrior at zero to Ninja.
/// </summary>
public enum HeroClass
{
    Warrior = 0,
    Mage = 1,
    Priest = 2,
    Rogue = 3,
    Necromancer = 4,
    Monk = 5,
    Ninja = 6,
}
