/// <summary>
/// Weapon kinds with explicit integers, General being zero and thus the default.
/// </summary>
public enum WeaponType
{
    General = 0,
    Sword = 1,
    Axe = 2,
    Club = 3,
    Hammer = 4,
    Dagger = 5,
    Staff = 6,
    Gloves = 7,
    Bow = 8,
    Whip = 9,
    ThrowingKnives = 10,
    Shield = 11,
}
