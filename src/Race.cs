/// <summary>
/// Races with explicit integers zero through nineteen, so stored values stay stable if members are
/// reordered.
/// </summary>
public enum Race
{
    Human = 0,
    Elf = 1,
    Halfling = 2,
    Goblin = 3,
    Orc = 4,
    Undead = 5,
    Insect = 6,
    Animal = 7,
    Illusion = 8,
    Hobgoblin = 9,
    Ogre = 10,
    Dragon = 11,
    Troll = 12,
    Demon = 13,
    Spirit = 14,
    Elemental = 15,
    Lizardfolk = 16,
    Construct = 17,
    Vampire = 18,
    Hydra = 19,
}
