using UnityEngine;

public class HydraIndestructible : Skill
{
    public override string GetCardDescription()
    {
        // Every "5" shows 5 plus completed seasons, e.g. 2 seasons gives 7.
        return base.GetCardDescription().Replace("5", (5+MS().rogueLikeMenu.rogueLikeMap.seasonsCompleted).ToString());
    }
}
