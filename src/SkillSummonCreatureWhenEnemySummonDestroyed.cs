public class SkillSummonCreatureWhenEnemySummonDestroyed : Ability
{
    public Creature creatureToSummon;
    public int copiesToSummon;
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        for (int i = 0; i < copiesToSummon; i++)
        {
            Card card = thisCard().controllingPlayer.CreateCardFromTemplate(creatureToSummon);
            // Each pass creates a fresh card from the template, so copies are independent; zero or
            // negative copiesToSummon summons nothing.
            thisCard().controllingPlayer.SummonCreature((Creature)card, castFromDelayedZone: false);
        }
    }
    public override void OnCardDestroyed(CardDestroyedEvent gameEvent)
    {
        // Only summons controlled by another player trigger this, so destroying the owner's own
        // cards, or an enemy weapon or sigil, does not.
        if (gameEvent.card is Creature && gameEvent.card.controllingPlayer != thisCard().controllingPlayer)
        {
            GC().StackTrigger(this);
        }
    }
}
