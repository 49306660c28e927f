/*
 * Grows this creature by the turns remaining on the first sigil in its controller's play whose
 * template is holySymbolTemplate.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpiritGuardian1 : Ability
{
    public Card holySymbolTemplate;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        using (List<Sigil>.Enumerator enumerator = this.thisCard().controllingPlayer.sigilsInPlay.ConvertAll(c => (Sigil)c).GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                Sigil current = enumerator.Current;
                if (current.originalTemplate == this.holySymbolTemplate)
                {
                    int turnsRemaining = current.GetTurnsRemaining();
                    int turnsRemaining2 = current.GetTurnsRemaining();
                    // With 3 turns left, the creature gains 3 max life, is healed 3 and gains 3
                    // attack. A sigil at 0 turns or fewer gives nothing.
                    if (turnsRemaining > 0)
                    {
                        ((Creature)this.thisCard()).maxLife += turnsRemaining2;
                        ((Creature)this.thisCard()).RestoreLifeFrom(this.thisCard(), turnsRemaining2, null);
                    }
                    // Both exits end the search, so only the first matching sigil is used, even
                    // when it gives nothing.
                    if (turnsRemaining2 <= 0)
                    {
                        break;
                    }
                    ((Creature)this.thisCard()).SetCurrentAttack(((Creature)this.thisCard()).GetUnmodifiedCurrentAttack() + turnsRemaining);
                    return;
                }
            }
        }
    }
}
