/// <summary>
/// 战役地图点类型
/// </summary>
public enum RogueLikePointType
{
    /// <summary>
    /// Zero, the default for any unset field of this enum, is Unknown.
    /// </summary>
    Unknown = 0,
    Shop = 1,
    Loot = 2,
    CampSite = 3,
    EasyEncounter = 4,
    MediumEncounter = 5,
    BossEncounter = 6,
}
