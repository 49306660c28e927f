/// <summary>
/// Extends each sigil in the controller's sigilsInPlay whose originalTemplate is holySymbolTemplate
/// by one turn, so a sigil with 2 turns remaining ends with 3.
/// </summary>
public class AddUseToHolySymbol : Ability
{
    public Card holySymbolTemplate;
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        foreach (Sigil sigil in thisCard().controllingPlayer.sigilsInPlay)
        {
            if (sigil.originalTemplate == holySymbolTemplate)
            {
                sigil.SetTurnsRemaining(sigil.GetTurnsRemaining() + 1);
            }
        }
    }
}
