/// <summary>
/// Retired is 0, so a default status reads Retired, not Living.
/// </summary>
public enum RogueLikeHeroStatus
{
    /// <summary>
    /// 退役
    /// </summary>
    Retired = 0,
    /// <summary>
    /// 活着
    /// </summary>
    Living = 1,
    /// <summary>
    /// 死亡
    /// </summary>
    Deceased = 2,
}
