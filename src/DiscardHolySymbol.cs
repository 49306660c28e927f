/*
 * Discards every sigil in the controller's sigilsInPlay that was made from holySymbolTemplate.
 */
using System.Linq;

public class DiscardHolySymbol : Ability
{
    public Card holySymbolTemplate;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
	    // Loops over a copy so the loop doesn't depend on any changes DiscardCard makes to the
	    // list.
	    foreach (Sigil sigil in thisCard().controllingPlayer.sigilsInPlay.ToArray())
	    {
		    if (sigil.originalTemplate == holySymbolTemplate)
		    {
			    sigil.controllingPlayer.DiscardCard(sigil);
		    }
	    }
    }
}
