/// <summary>
/// When the base turn-end handling runs while this sigil is in play and the opponent has a weapon,
/// it calls ReduceDuration(false) on that weapon usesToReduce times. The weapon is re-checked
/// before each call, and a usesToReduce of zero or less does nothing.
/// </summary>
public class SigilEnemyHeroWeaponLosesUse : Ability
{
    public int usesToReduce;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        if (thisCard().controllingPlayer.GetOpponent().currentWeapon != null)
        {
            for (int i = 0; i < usesToReduce; i++)
            {
                if(thisCard().controllingPlayer.GetOpponent().currentWeapon != null) thisCard().controllingPlayer.GetOpponent().currentWeapon.ReduceDuration(false);
            }
        }
    }

    public override void OnTurnEnded(TurnEndedEvent gameEvent)
    {
        if (((Sigil)thisCard()).IsInPlay() && thisCard().controllingPlayer.GetOpponent().currentWeapon != null)
        {
            base.OnTurnEnded(gameEvent);
        }
    }
}
