/// <summary>
/// Trigger kinds with explicit integers; None is zero, so an unset trigger defaults to it.
/// </summary>
public enum TriggerType
{
    None = 0,
    TurnStartedEvent = 1,
    TurnEndedEvent = 2,
    CreatureSummonedEvent = 3,
    CharacterDamagedEvent = 4,
    CharacterHealedEvent = 5,
    CardDestroyedEvent = 6,
    CardDiscardedEvent = 7,
    GameStartedEvent = 8,
    WeaponEquippedEvent = 9,
    SigilInscribed = 10,
    BeforeCharacterAttacks = 11,
}
