/// <summary>
/// An Ability subclass that declares no members of its own.
/// </summary>
public class HeroAttackIntercept : Ability
{
}
