/// <summary>
/// Card tags with explicit integers; Any is the last member, numbered 4.
/// </summary>
public enum CardTag
{
    Fire = 0,
    Ninja = 1,
    Cold = 2,
    Acid = 3,
    Any = 4,
}
