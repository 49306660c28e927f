/// <summary>
/// When a Ninja creature controlled by this card's player attacks, a trigger goes on the stack, and
/// resolving it applies the effect template to that player's hero.
/// </summary>
public class SkillTaijutsu1 : Ability
{
    public CardEffect effectTemplate;
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        thisCard().controllingPlayer.GetHero().ApplyCardEffect(effectTemplate, this);
    }
    public override void OnCharacterAttacks(CharacterAttacksEvent gameEvent)
    {
        // The Creature check runs first, so the cast for hasTag is reached only for creatures.
        if (gameEvent.sourceCard is Creature && gameEvent.sourceCard.controllingPlayer == thisCard().controllingPlayer && ((Creature)gameEvent.sourceCard).hasTag(CardTag.Ninja))
        {
            GC().StackTrigger(this);
        }
    }
}
