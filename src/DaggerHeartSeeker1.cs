/*
 * A weapon finisher. When the controller's hero deals positive damage on its own turn, with this
 * card as the equipped weapon, and leaves the defender at 3 life or less, the defender is
 * remembered. A trigger then deals 3 more damage of the weapon's type to it.
 */
using System.Collections.Generic;
public class DaggerHeartSeeker1 : Ability
{
    private int damageAmount = 3;
    private Character lastHitCharacter;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        // A defender already brought to 0 and out of play when the trigger resolves takes nothing.
        if (targetCard is Character && ((Character)targetCard).IsInPlay())
        {
            ((Character)targetCard).TakeDamageFrom(thisCard(), damageAmount, ((Weapon)thisCard()).damageType);
        }
    }

    public override void OnCharacterDamaged(CharacterDamagedEvent gameEvent)
    {
        if (gameEvent.amount > 0 && gameEvent.attackerCard == thisCard().controllingPlayer.GetHero() && thisCard().controllingPlayer == GC().GetCurrentPlayer() && thisCard().controllingPlayer.currentWeapon == thisCard() && ((Character)gameEvent.defenderCard).GetCurrentLife() <= damageAmount)
        {
            // This field is the only link to CalculateTargets. Each qualifying hit overwrites it.
            lastHitCharacter = (Character)gameEvent.defenderCard;
            GC().StackTrigger(this);
        }
    }

    public override List<Card> CalculateTargets(Character target)
    {
        List<Card> toReturn = new List<Card>();

        toReturn.Add(lastHitCharacter);
        return toReturn;
    }
}
