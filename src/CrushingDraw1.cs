/// <summary>
/// Deals the inherited damage to a character in play. The controller then draws one card, plus one
/// more for each opposing creature below its maximum life, counted after the damage has landed.
/// </summary>
public class CrushingDraw1 : Damage
{
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        if (targetCard is Character && ((Character)targetCard).IsInPlay())
        {
            ((Character)targetCard).TakeDamageFrom(thisCard(), damageAmount, damageType);
            thisCard().controllingPlayer.DrawACard();
            foreach (Creature c in thisCard().controllingPlayer.GetOpponent().cardsInPlay)
            {
                if (c.GetCurrentLife() < c.maxLife)
                    thisCard().controllingPlayer.DrawACard();
            }
        }
    }
}
