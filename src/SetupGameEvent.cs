/*
 * Settings for game setup, with one field per side for names, card lists, skills, sigils and
 * precon decks; there is no constructor, so senders fill the fields directly.
 */
using System.Collections.Generic;
using GameEventBus.Events;
using System;

//This event starts the game setup flow
public class SetupGameEvent : EventBase
{
    public string playerName1;
    public string playerName2;
    /// <summary>
    /// The six card lists start empty, so a sender that sets none of them still passes empty lists
    /// instead of null.
    /// </summary>
    public List<Card> cardsInPlay1 = new List<Card>();
    public List<Card> cardsInPlay2 = new List<Card>();
    public List<Card> skillsInPlay1 = new List<Card>();
    public List<Card> skillsInPlay2 = new List<Card>();
    public List<Card> sigilsInPlay1 = new List<Card>();
    public List<Card> sigilsInPlay2 = new List<Card>();
    public PreconDeck preconDeck1;
    public PreconDeck preconDeck2;
    public bool player1GoesFirst;
    public bool shuffleDecks;
    public int boardInt;
    public int balancingPercentage;
    public int roundToStartOn;
    public Action<Player> gameSetupAction;
}
