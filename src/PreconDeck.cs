/*
 * Describes a preset deck: Player.CreateHeroAndCards instantiates copies of its hero and
 * startingCards templates, skipping skills, to build that player's deck.
 */
using System.Collections.Generic;

public class PreconDeck : BaseGameSystem
{
    public string deckName;
    public Hero hero;
    public List<Card> startingCards = new List<Card>();
    public List<Card> choiceOfCards1 = new List<Card>();
    public List<Card> choiceOfCards2 = new List<Card>();
    public List<string> descriptions = new List<string>();

    private void Start()
    {

    }

    private void Update()
    {

    }
}
