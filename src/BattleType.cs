/// <summary>
/// Battle kinds with fixed integers, so stored numbers keep their meaning.
/// </summary>
public enum BattleType
{
    Normal = 0,
    Job = 1,
}
