/// <summary>
/// Damage kinds with explicit integers; Psychic, at 13, comes after Any, at 12.
/// </summary>
public enum DamageType
{
    Piercing = 0,
    Slashing = 1,
    Crushing = 2,
    Acid = 3,
    Poison = 4,
    Fire = 5,
    Cold = 6,
    Necrotic = 7,
    Divine = 8,
    Arcane = 9,
    Electric = 10,
    Sonic = 11,
    Any = 12,
    Psychic = 13,
}
