/// <summary>
/// Card categories with explicit integers, starting from Any at zero, the default.
/// </summary>
public enum CardType
{
    Any = 0,
    Spell = 1,
    Sigil = 2,
    Weapon = 3,
    Artifact = 4,
    Hero = 5,
    Character = 6,
    Creature = 7,
    Equipment = 8,
    Castable = 9,
    Skill = 10,
}
