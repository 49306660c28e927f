/// <summary>
/// Weapon that adds nothing to the base Weapon behaviour.
/// </summary>
public class QiFist : Weapon
{

}
