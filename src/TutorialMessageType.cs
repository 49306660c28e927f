/// <summary>
/// Tutorial message keys with explicit integers zero to twenty-four; numbering follows declaration,
/// so Guard and every later entry sit after TutorialComplete at 13.
/// </summary>
public enum TutorialMessageType
{
    Welcome = 0,
    LevelUpWarrior = 1,
    ChooseCard = 2,
    ExplainSkillsAndDeck = 3,
    GoToCampaign = 4,
    FirstQuest = 5,
    MasterAttack = 6,
    CounterAttacks = 7,
    EquipWeapon2 = 8,
    AttackAndEndTurn = 9,
    Healing = 10,
    FinishCombat = 11,
    ContinueToExplore = 12,
    TutorialComplete = 13,
    Guard = 14,
    LevelUp = 15,
    SideQuest = 16,
    HealReminder = 17,
    ArmorExplained = 18,
    WeaponEquipped2 = 19,
    RecuperateSkillUsed = 20,
    WeaponExplanation1 = 21,
    WeaponExplanation2 = 22,
    WeaponExplanation3 = 23,
    WeaponExplanation4 = 24,
}
