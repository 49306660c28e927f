/*
 * Card whose targeting rules come from an Ability component on the same object. Each method
 * forwards to that component, so the component must be present.
 */
using UnityEngine;

public class Castable : Card
{
    public bool RequiresATarget()
    {
        if (GetComponent<Ability>().requiresTarget == true)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public virtual bool CanTargetCard(Card targetCard)
    {
        return GetComponent<Ability>().CanTargetCard(targetCard);
    }

    public virtual Character AIFindTarget()
    {
        return GetComponent<Ability>().AIFindTarget();
    }
}
