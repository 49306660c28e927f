/// <summary>
/// 战役奖励
/// </summary>
public enum RogueLikeRewardType
{
    /// <summary>
    /// Normal is 0 and the default; Sigil1 and Sigil3 are 1 and 3.
    /// </summary>
    Normal = 0,
    Sigil1 = 1,
    Skill = 2,
    Sigil3 = 3,
}
