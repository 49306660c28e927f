using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// A player in the game.
/// Note: every collection of cards in a player is a list.
/// The deck is represented as a stack where the top card is cardsInDeck[0]
/// You can add a card to the top of the deck with cardsInDeck.Insert(0, card);
/// You can remove the top card from the deck with cardsInDeck.RemoveAt(0);
/// </summary>
public class Player : BaseGameSystem
{
	//List refs to all the cards the player has
	public List<Card> cardsList = new List<Card>();
	/// <summary>
	/// Skills never enter this list from a precon; CreateHeroAndCards skips them and
	/// SetupBoardFromDeck puts them in skills instead.
	/// </summary>
	public List<Card> cardsInDeck = new List<Card>();
	public List<Card> cardsInHand = new List<Card>();
	public List<Card> cardsInDiscardPile = new List<Card>();
	public List<Card> cardsInPlay = new List<Card>();
	public List<Card> sigilsInPlay = new List<Card>();
	public List<Card> cardsRemovedFromGame = new List<Card>();
	public List<Card> skills = new List<Card>();
	
	//The player's name, for multiplayer and matchmaking (not used yet)
	private string _playerName;

	//The player's hero.
	private Hero _hero;

	///The deck this player is using in the game.
	public PreconDeck initialDeck;

	//Whether this player is ready to play the game or not, for multiplayer and matchmaking (not used yet)
	private bool _readyToBegin = false;
	
	//The amount of resrouces this player has this turn
	[SerializeField] private int _resourcesThisTurn = 0;

	//The max amount of resources this player has this turn
	private int _maxResourcesThisTurn = 0;

	//The current weapon (if any)
	public Weapon currentWeapon = null;

	//The current delayed card (if any)
	public Card delayedCard = null;

	//the round into the game that the delayed card has been put down.
	public int roundDelayed = 0;

	private void Start()
	{
		//Subscribe to events
		this.GC().Bus.Subscribe<CardCastEvent>(OnCardCast);
		// Every Player subscribes to the same bus, so each handler filters on controllingPlayer to
		// act only on its own cards.
		this.GC().Bus.Subscribe<PlayerPutCardIntoDelayZoneEvent>(OnCardPutIntoDelayZone);
	}

	private void Update()
	{
		

	}

	public bool isCurrentPlayer()
	{
		return GC().GetCurrentPlayer() == this;
	}

	public int GetResourcesThisTurn()
	{
		return _resourcesThisTurn;
	}

	public void SetResourcesThisTurn(int resources)
	{
		_resourcesThisTurn = resources;
		// Both setters publish the current and max values together, so listeners always get a full
		// pair.
		GC().Bus.Publish(new ResourcesChangedEvent(this, _resourcesThisTurn, _maxResourcesThisTurn));
	}

	public int GetMaxResourcesThisTurn()
	{
		return _maxResourcesThisTurn;
	}

	public void SetMaxResourcesThisTurn(int resources)
	{
		_maxResourcesThisTurn = resources;
		GC().Bus.Publish(new ResourcesChangedEvent(this, _resourcesThisTurn, _maxResourcesThisTurn));
	}

	public bool isReadyToBegin()
	{
		return _readyToBegin;
	}

	public void SetReadyToBegin(bool readyToBegin)
	{
		_readyToBegin = readyToBegin;
	}

	public string GetPlayerName()
	{
		return _playerName;
	}

	public void SetPlayerName(string playerName)
	{
		_playerName = playerName;
	}

	public Hero GetHero()
	{
		return _hero;
	}

	
	
	public Player GetOpponent()
	{
		// Exactly two players are expected: any Player that is not player1 gets player1 as its
		// opponent.
		if (GC().GetPlayer1() == this)
			return GC().GetPlayer2();
		else
			return GC().GetPlayer1();
	}

	//Resets the player's hero and lists of cards in case we want to play another game or start a new one.
	public void Reset()
	{
		_playerName = "";
		_readyToBegin = false;
		_resourcesThisTurn = 0;
		_maxResourcesThisTurn = 0;
		currentWeapon = null;


		//Delete all card gameobjects
		foreach (Card card in cardsList)
		{
			// Unity destroys these objects at the end of the frame, so the references stay usable
			// until then.
			GameObject.Destroy(card.gameObject);
		}

		//Clear lists
		cardsList.Clear();

		//Delete hero
		if (_hero)
		{
			GameObject.Destroy(_hero.gameObject);
		}

		// The zone lists point at the same objects as cardsList, which were destroyed above, so
		// they must be emptied too.
		cardsInDeck.Clear();
		cardsInDiscardPile.Clear();
		cardsInHand.Clear();
		cardsInPlay.Clear();
		sigilsInPlay.Clear();
		skills.Clear();
		cardsRemovedFromGame.Clear();
	}

	//Create a card from a template card, representing a card in the database.
	public Card CreateCardFromTemplate(Card cardTemplate)
	{
		//Create the card
		GameObject newCardGameObject = Instantiate(cardTemplate.gameObject, this.transform);
		Card newCard = newCardGameObject.GetComponent<Card>();
		// Stats and owner are set before OnCreationScript runs, so the creation script sees a
		// fully set up card.
		newCard.InitialiseStats();
		//Set the player
		newCard.controllingPlayer = this;
		newCard.originalOwnerPlayer = this;
		//Record template version
		newCard.originalTemplate = cardTemplate;
		//Add to our list
		cardsList.Add(newCard);
		//Invoke on creation script
		newCard.OnCreationScript();

		return newCard;
	}

	//Creates a hero as a copy of the template hero, as well as creating the player's cards according to their template cards.
	public void CreateHeroAndCards(PreconDeck precon, bool shuffleDeck)
	{
		//Create all cards

		foreach (Card card in precon.startingCards)
		{
			//Don't add skills to the deck
			if (!(card is Skill))
			{
				// Each deck entry is a new instance, so two identical templates give two separate
				// cards.
				Card newCard = CreateCardFromTemplate(card);
				cardsInDeck.Add(newCard);
			}
		}

		//Shuffle deck
		if (shuffleDeck)
			cardsInDeck.Shuffle();

		//Create hero
		//Create gameobject from template
		GameObject newHeroObject = Instantiate(precon.hero.gameObject, this.transform);
		Hero newHero = newHeroObject.GetComponent<Hero>();
		//initialise stats
		newHero.InitialiseStats();
		//Store remaining life if in roguelike mode
		if (GC().gameMode == GameMode.Roguelike)
		{
			// This must come after InitialiseStats, which would otherwise overwrite the life
			// carried over on the template hero.
			newHero.SetCurrentLife(precon.hero.GetCurrentLife());
		}
		//Set player
		newHero.controllingPlayer = this;
		newHero.originalOwnerPlayer = this;
		//Invoke on creation script
		newHero.OnCreationScript();

		//Record hero
		_hero = newHero;
	}

	//Create cards in the board from a deck. Used to skip the mulligan in debug situations
	public void SetupBoardFromDeck(List<Card> cardsInPlay, List<Card> skillsInPlay, List<Card> sigilsInPlay)
	{
		//Create all skills
		//Skill needs to be a seperate loop so that your skills are equipped slots 0-2, whereas your creature is in another one.
		foreach (Card skill in skillsInPlay)
		{
			Card newCard = CreateCardFromTemplate(skill);
			// Non-collectible cards are never added to the discard pile or hand by DiscardCard or
			// ReturnCardToHand.
			newCard.collectible = false;
			//Make sure it has the right number of uses
			Skill sk = (Skill)newCard;

			// Uses are reset from initialUses, whatever usesRemaining the template holds.
			sk.usesRemaining = sk.initialUses;

			//Equip
			skills.Add(newCard);
			//Skills must be put into play as an event.
			this.GC().Bus.Publish(new SkillEquippedEvent(newCard as Skill));
		}

		//Inscribe all sigils
		foreach (Card sigil in sigilsInPlay)
		{
			Sigil newCard = (Sigil)CreateCardFromTemplate(sigil);
			// InscribeSigil keeps at most three, so passing five sigils leaves only the last three
			// in play.
			InscribeSigil(newCard);
		}

		//Create all creatures
		foreach (Card creature in cardsInPlay)
		{
			Card newCard = CreateCardFromTemplate(creature);
			SummonCreature(newCard as Creature);
		}

	}

	/// <summary>
	/// Removes a card from the game. It cannot be retrieved from there.
	/// </summary>
	/// <param name="cardToRemove"></param>
	public void RemoveCardFromGame(Card cardToRemove)
	{
		//remove from board, trigger and remove all status effects, put in removed from hand list (and take out of all other lists)
		if (cardsInHand.Contains(cardToRemove))
		{
			RemoveHandCard(cardToRemove);
		}

		//Delayed
		if (this.delayedCard == cardToRemove)
		{
			RemoveDelayCard(cardToRemove);
		}

		if (currentWeapon == cardToRemove)
		{
			currentWeapon = null;
			GC().Bus.Publish(new CardStatusChangedEvent(this.GetHero()));
		}

		//If this card is in play
		if (cardsInPlay.Contains(cardToRemove))
		{
			cardsInPlay.Remove(cardToRemove);
			//publish destroy event
			GC().Bus.Publish(new CardRemovedFromBoardEvent(cardToRemove));
		}

		if (sigilsInPlay.Contains(cardToRemove))
		{
			sigilsInPlay.Remove(cardToRemove);
			//publish destroy event
			GC().Bus.Publish(new CardRemovedFromBoardEvent(cardToRemove));
		}

		//If in deck
		if (cardsInDeck.Contains(cardToRemove))
		{
			cardsInDeck.Remove(cardToRemove);
			GC().Bus.Publish(new CardRemovedFromDeckEvent(this, cardToRemove));
		}

		if (cardsInDiscardPile.Contains(cardToRemove))
		{
			cardsInDiscardPile.Remove(cardToRemove);
		}

		//Remove all universal card statuses like bleed
		foreach (CardEffect cardEffect in cardToRemove.currentEffects.ToArray())
		{
			// Iterating a copy lets RemoveCardEffect change currentEffects without breaking the
			// loop.
			cardToRemove.RemoveCardEffect(cardEffect);
		}

		//Add card to removed from game list
		cardsRemovedFromGame.Add(cardToRemove);
		GC().Bus.Publish(new CardRemovedFromGameEvent(cardToRemove));

	}



	//returns a list of all the CardEffects of a given type T on cards in play
	public List<CardEffect> GetEffectsInPlayOfType<T>()
	{
		// Effects are collected in a fixed order: creatures, sigils, hero, weapon, delayed card.
		// The hero is read without a null check, so call this only after CreateHeroAndCards.
		List<CardEffect> cardEffects = new List<CardEffect>();

		foreach (Card card in cardsInPlay)
		{
			foreach (CardEffect cardEffect in card.currentEffects)
			{
				if (cardEffect is T)
				{
					cardEffects.Add(cardEffect);
				}
			}
		}

		foreach (Card sigil in sigilsInPlay)
		{
			foreach (CardEffect cardEffect in sigil.currentEffects)
			{
				if (cardEffect is T)
				{
					cardEffects.Add(cardEffect);
				}
			}
		}

		foreach (CardEffect cardEffect in GetHero().currentEffects)
		{
			if (cardEffect is T)
			{
				cardEffects.Add(cardEffect);
			}
		}

		if (currentWeapon != null)
			foreach (CardEffect cardEffect in currentWeapon.currentEffects)
			{
				if (cardEffect is T)
				{
					cardEffects.Add(cardEffect);
				}
			}

		if (delayedCard != null)
			foreach (CardEffect cardEffect in delayedCard.currentEffects)
			{
				if (cardEffect is T)
				{
					cardEffects.Add(cardEffect);
				}
			}

		return cardEffects;
	}



	//Puts a card at the top of the deck in the bottom of the discard pile.
	public Card DiscardACardFromDeck()
	{
		// On an empty deck this publishes DeckOverdrawnEvent and returns null, so callers must
		// handle null.
		if (cardsInDeck.Count > 0)
		{
			Card card = cardsInDeck[0];
			cardsInDeck.RemoveAt(0);
			cardsInDiscardPile.Add(card);
			//Publish
			GC().Bus.Publish(new CardRemovedFromDeckEvent(this, card));
			//Return Card
			return card;
		}
		else
		{
			GC().Bus.Publish(new DeckOverdrawnEvent(this));
			return null;
		}
	}

	//Draws a card, adding it to the player's hand and removing it from the top of the deck
	public Card DrawACard()
	{
		// Same empty-deck rule as DiscardACardFromDeck: DeckOverdrawnEvent and a null result.
		if (cardsInDeck.Count > 0)
		{
			Card card = cardsInDeck[0];
			cardsInDeck.RemoveAt(0);
			cardsInHand.Add(card);
			GC().Bus.Publish(new CardDrawnEvent(this, card));
			return card;
		}
		else
		{
			GC().Bus.Publish(new DeckOverdrawnEvent(this));
			return null;
		}
	}

	//Shuffles the player's deck at the start of the game
	public void ShuffleDeck()
	{
		cardsInDeck.Shuffle();
		GC().Bus.Publish(new DeckShuffledEvent(this));
	}

	//Set the resources to max at start of turn
	public void ReplenishResources(int amount)
	{
		// Current is set before max, so listeners first get an event that still carries the old
		// max.
		SetResourcesThisTurn(amount);
		SetMaxResourcesThisTurn(amount);
	}

	//remove a card from the hand without using it
	public void RemoveHandCard(Card card)
	{
		cardsInHand.Remove(card);
		GC().Bus.Publish(new CardRemovedFromHandEvent(card));
	}

	//remove a card from the delay zone without using it
	public void RemoveDelayCard(Card card)
	{
		if (delayedCard == card)
		{
			delayedCard = null;
		}
		GC().Bus.Publish(new CardRemovedFromDelayZoneEvent(card));
	}



	private void OnCardCast(CardCastEvent gameEvent)
	{
		//If it was this player that cast it, do effects and then show process so the other player can react if they want to
		if (gameEvent.card.controllingPlayer == this)
		{
			// The delay is 0.3 s, or 0.1 s in aiOnlyTestMode. Exceptions are only logged, so a
			// failed cast still reaches trigger processing and the AI hand-off.
			LeanTween.delayedCall(0.3f- (GC().aiOnlyTestMode ? 0.2f : 0f), () =>
			{
				try
				{
					this.CastCard(gameEvent.card);
				}
				catch (System.Exception e)
				{
					Debug.LogError(e);
				}

				// The delay is 0.9 s, or 0.1 s in aiOnlyTestMode.
				LeanTween.delayedCall(0.9f- (GC().aiOnlyTestMode ? 0.8f : 0f), () =>
				{
					// Only player1 is treated as human; for any other player, control returns to
					// the AI once triggers resolve.
					if (this == GC().player1)
						GC().ProcessTriggers();
					else
					{
						GC().ProcessTriggers(() =>
						{
							//Then tell the AI to think so it doesn't process everything at once
							GC().aIControl.TakeTurn(this);
						});
					}
				});
			});
		}
	}

	//used when an attack is made or a spell is targeted
	public void CardTargetACard(Card sourceCard, Card targetCard, bool noPostProcess = false)
	{

		//Check for attack-interrupt situations like weapon swap-out, attack-proc summons that retaliate or defend, etc, as long as the card is not intentionally targeting a hero ON YOUR TURN
		if (sourceCard is Character && targetCard is Hero
			&& sourceCard.controllingPlayer == GC().GetCurrentPlayer()
			&& targetCard.controllingPlayer != sourceCard.controllingPlayer
			&& targetCard.controllingPlayer.delayedCard != null
			&& targetCard.controllingPlayer.delayedCard.GetComponent<HeroAttackIntercept>() != null)
		{
			//This attack should be intercepted if the opponent has something in the delay zone that can intercept a hero attack.
			Card newTarget = targetCard.controllingPlayer.delayedCard;

			//Resolve card effect, this should invoke CardTargetACard(cardattackingearlier, targetedintereceptor)
			try
			{
				// Casting the interceptor from the delay zone clears delayedCard through
				// RemoveDelayCard, so the check above fails on the recursive call and the
				// recursion stops.
				targetCard.controllingPlayer.CastCard(newTarget);
			}
			catch (System.Exception e)
			{
				Debug.LogError(e);
			}

			// The retry waits until triggers resolve, so the interceptor's own effects land before
			// the attack is re-aimed at it.
			GC().ProcessTriggers(() =>
			{

				//After stack has resolved, check AGAIN if the attack got intercepted or not
				this.CardTargetACard(sourceCard, newTarget, noPostProcess);

			});

			// Returning here stops the original hero attack from being published as well.
			return;
		}

		//if card is health drain, do that instead!
		if (sourceCard.GetDelayedAbility() != null
			&& sourceCard.controllingPlayer.delayedCard == sourceCard)
		{
			//not an attack
		}
		else
		{
			//Only create attack event if attack is not being bypassed due to health drain skill
			if (sourceCard is Character && targetCard is Character)
			{
				// CharacterAttacksEvent is raised only for a Character hitting a Character, and
				// never when the source is resolving its delayed ability from its owner's delay
				// zone.
				try
				{
					this.GC().Bus.Publish(new CharacterAttacksEvent(sourceCard, targetCard));
				}
				catch (System.Exception e)
				{
					Debug.LogError(e);
				}

			}
		}



		// CardTargetedEvent is always published. noPostProcess only skips trigger processing and
		// the AI hand-off, for callers that drive those themselves.
		LeanTween.delayedCall(0.3f - (GC().aiOnlyTestMode ? 0.2f : 0f), () =>
		{

			try
			{
				GC().Bus.Publish(new CardTargetedEvent(sourceCard, targetCard));
			}
			catch (System.Exception e)
			{
				Debug.LogError(e);
			}

			if (noPostProcess == false)
			{
				LeanTween.delayedCall(0.9f- (GC().aiOnlyTestMode ? 0.8f : 0f), () =>
				{
					if (this == GC().player1)
						GC().ProcessTriggers();
					else
					{
						GC().ProcessTriggers(() =>
						{
							//Then tell the AI to think so it doesn't process everything at once
							GC().aIControl.TakeTurn(this);
						});
					}

				});
			}

			
		});
	}

	//casts a card, paying its casting cost. this corresponds to putting a card from hand onto the board
	public void CastCard(Card card, Card target = null, bool payCastingCost = true)
	{
		//pay cost
		if (payCastingCost)
		{
			// No check is made here, so callers must confirm resources first or the total drops
			// below zero.
			_resourcesThisTurn -= card.GetModifiedManaCost();
			GC().Bus.Publish(new ResourcesChangedEvent(this, _resourcesThisTurn, _maxResourcesThisTurn));
		}

		//remove from hand and record the fact that it has been cast from hand
		if (cardsInHand.Contains(card))
		{
			RemoveHandCard(card);
		}

		//delayed -- true if this card was cast from the delay zone.
		bool castFromDelayedZone = false;
		// A card in the delay zone already paid on placement and had its cost set to 0, so paying
		// again here normally deducts 0.
		if (this.delayedCard == card)
		{
			RemoveDelayCard(card);
			castFromDelayedZone = true;
		}

		if (cardsInDeck.Contains(card))
		{
			cardsInDeck.Remove(card);
		}

		if (cardsInDiscardPile.Contains(card))
		{
			cardsInDiscardPile.Remove(card);
		}


		// The delayed ability is used only when cast from the delay zone; otherwise the card
		// resolves by its normal type.
		if (card.GetDelayedAbility() != null && castFromDelayedZone )
		{
			//Resolve delayed ability instead
			//Ai
			if (this == GC().player2)
			{
				// Player2 is treated as the AI and picks its own target, ignoring the target
				// argument.
				ActivateDelayedAbility(card, card.GetDelayedAbility().AIFindTarget());
			}
			else
			{
				ActivateDelayedAbility(card, target);
			}
		}
		else
		{
			// A card that matches none of these types is only taken out of its zones and does
			// nothing else.
			if (card is Creature)
			{
				SummonCreature(card as Creature, castFromDelayedZone);
			}
			else if (card is Weapon)
			{
				EquipWeapon(card as Weapon, castFromDelayedZone);
			}
			else if (card is Castable)
			{
				if (this == GC().player2)
				{
					//ai
					CastCastable(card as Castable, (card as Castable).AIFindTarget(), castFromDelayedZone);
				}
				else
				{
					CastCastable(card as Castable, target, castFromDelayedZone);
				}
			}
			else if (card is Skill)
			{
				if (this == GC().player2)
				{
					UseSkill(card as Skill, (card as Skill).AIFindTarget());
				}
				else
				{
					UseSkill(card as Skill, target);
				}
			}
			else if (card is Sigil)
			{
				InscribeSigil(card as Sigil, castFromDelayedZone);
			}
		}
	}

	//summons a creature, moving it to cardsInPlay
	public void SummonCreature(Creature card, bool castFromDelayedZone = false)
	{
		cardsInPlay.Add(card);
		card.InitialiseStats();
		GC().Bus.Publish(new CreatureSummonedEvent(this, card, castFromDelayedZone));

	}

	public void InscribeSigil(Sigil card, bool castFromDelayedZone = false)
	{
		//discard the first sigil in play if there are too many in play after casting this one
		if (sigilsInPlay.Count >= 3)
		{
			// Only the oldest sigil is dropped: A,B,C plus D gives B,C,D.
			DiscardCard(sigilsInPlay[0]);
		}
		sigilsInPlay.Add(card);
		card.InitialiseStats();
		GC().Bus.Publish(new SigilInscribedEvent(this, card, castFromDelayedZone));

	}

	//equips a weapon, discarding any old weapon
	public void EquipWeapon(Weapon card, bool castFromDelayedZone = false)
	{
		//discard current weapon
		if (currentWeapon)
		{
			// DiscardCard clears currentWeapon and publishes the hero status change before the new
			// weapon is set.
			DiscardCard(currentWeapon);
		}

		//equip new weapon
		currentWeapon = card;
		currentWeapon.InitialiseStats();
		GC().Bus.Publish(new WeaponEquippedEvent(card, castFromDelayedZone));

	}

	//casts a Castable (probably a spell), moving it to the discard pile after it resolves
	public void CastCastable(Castable card, Card target, bool castFromDelayedZone)
	{
		// The target is cast to Character, so a non-Character card throws here; null passes
		// through.
		card.GetComponent<Ability>().ResolveAbility((Character)target, castFromDelayedZone);
		GC().Bus.Publish(new CastableCastEvent(card, castFromDelayedZone));
		cardsInDiscardPile.Add(card);
	}

	public void ActivateDelayedAbility(Card card, Card target)
	{
		card.GetComponent<Ability>().ResolveAbility((Character)target, true);
		GC().Bus.Publish(new DelayedAbilityActivatedEvent(card));
		cardsInDiscardPile.Add(card);
	}

	//casts a Skill, has a targetable component causing an ability to resolve
	public void UseSkill(Skill card, Card target)
	{
		//reduce uses remaining
		if (card.usesRemaining > 0)
		{
			// The count stops at 0; CanBeCastThisTurn rejects a skill with 0 uses.
			card.usesRemaining--;
		}

		//record the fact the skill was used for limiting it to once per turn
		card.usedThisTurn = true;
		GC().Bus.Publish(new CardStatusChangedEvent(card));

		card.GetComponent<Ability>().ResolveAbility((Character)target);

		GC().Bus.Publish(new SkillUsedEvent(card));
	}

	//moves a card from anywhere on the board to the discard pile
	public void DiscardCard(Card card)
	{
		if (currentWeapon == card)
		{
			currentWeapon = null;
			// The hero's status changes when its weapon is removed.
			GC().Bus.Publish(new CardStatusChangedEvent(this.GetHero()));
		}

		if (cardsInHand.Contains(card))
		{
			RemoveHandCard(card);
		}

		if (this.delayedCard == card)
		{
			RemoveDelayCard(card);
		}

		if (cardsInPlay.Contains(card))
		{
			cardsInPlay.Remove(card);
			GC().Bus.Publish(new CardRemovedFromBoardEvent(card));
		}

		if (sigilsInPlay.Contains(card))
		{
			sigilsInPlay.Remove(card);
			GC().Bus.Publish(new CardRemovedFromBoardEvent(card));
		}

		// Non-collectible cards leave every zone without landing in the discard pile.
		if (card.collectible)
		{
			cardsInDiscardPile.Add(card);
		}

		if (!(card is Hero)) // Stops heroes from disappearing in successive arena battles.
		{
			card.InitialiseStats();
		}

		//Remove all universal card statuses like bleed
		foreach (CardEffect cardEffect in card.currentEffects.ToArray())
		{
			card.RemoveCardEffect(cardEffect);
		}

		GC().Bus.Publish(new CardDiscardedEvent(card));
	}

	//moves a card from anywhere on the board to the discard pile due to being destroyed
	public void DestroyCard(Card card)
	{
		// Unlike DiscardCard, this never touches the hand, and a creature leaving play raises only
		// CardDestroyedEvent at the end.
		if (delayedCard != null && delayedCard == card)
		{
			RemoveDelayCard(card);
		}

		if (currentWeapon == card)
		{
			currentWeapon = null;
			GC().Bus.Publish(new CardStatusChangedEvent(this.GetHero()));
		}

		if (cardsInPlay.Contains(card))
		{
			cardsInPlay.Remove(card);
		}

		if (sigilsInPlay.Contains(card))
		{
			sigilsInPlay.Remove(card);
			GC().Bus.Publish(new CardRemovedFromBoardEvent(card));
		}

		if (card.collectible)
		{
			cardsInDiscardPile.Add(card);
		}

		if (!(card is Hero)) // Stops heroes from disappearing in successive arena battles.
		{
			card.InitialiseStats();
		}

		//Remove all universal card statuses like bleed
		foreach (CardEffect cardEffect in card.currentEffects.ToArray())
		{
			card.RemoveCardEffect(cardEffect);
		}

		GC().Bus.Publish(new CardDestroyedEvent(card));
	}

	//puts a card back to the specified pos in the deck
	public void PutCardIntoDeck(Card card, int indexPos)
	{
		if (cardsInHand.Contains(card))
		{
			RemoveHandCard(card);
		}

		if (delayedCard == card)
		{
			RemoveDelayCard(card);
		}

		if (currentWeapon == card)
		{
			currentWeapon = null;
			GC().Bus.Publish(new CardStatusChangedEvent(this.GetHero()));
		}

		if (cardsInDiscardPile.Contains(card))
		{
			cardsInDiscardPile.Remove(card);
		}

		if (cardsInPlay.Contains(card))
		{
			cardsInPlay.Remove(card);
			GC().Bus.Publish(new CardRemovedFromBoardEvent(card));
		}

		if (sigilsInPlay.Contains(card))
		{
			sigilsInPlay.Remove(card);
			GC().Bus.Publish(new CardRemovedFromBoardEvent(card));
		}


		if (!cardsInDeck.Contains(card))
		{
			// indexPos must be 0..Count or Insert throws; 0 puts the card on top, Count on the
			// bottom. A card already in the deck is not moved.
			cardsInDeck.Insert(indexPos, card);
			GC().Bus.Publish(new CardPutIntoDeckEvent(this, card));
		}

		if (!(card is Hero)) // Stops heroes from disappearing in successive arena battles.
		{
			card.InitialiseStats();
		}

		//Remove all universal card statuses like bleed
		foreach (CardEffect cardEffect in card.currentEffects.ToArray())
		{
			card.RemoveCardEffect(cardEffect);
		}
	}

	//returns a card back to the player's hand if it has been played from hand or drawn from deck
	public void ReturnCardToHand(Card card)
	{
		if (delayedCard == card)
		{
			RemoveDelayCard(card);
		}

		if (currentWeapon == card)
		{
			currentWeapon = null;
			GC().Bus.Publish(new CardStatusChangedEvent(this.GetHero()));
		}

		if (cardsInDiscardPile.Contains(card))
		{
			cardsInDiscardPile.Remove(card);
		}

		if (cardsInDeck.Contains(card))
		{
			cardsInDeck.Remove(card);
			// Taking a card from the deck this way raises CardDrawnEvent, so listeners count it as
			// a draw.
			GC().Bus.Publish(new CardDrawnEvent(this, card));
		}

		if (cardsInPlay.Contains(card))
		{
			cardsInPlay.Remove(card);
			GC().Bus.Publish(new CardRemovedFromBoardEvent(card));
		}

		if (sigilsInPlay.Contains(card))
		{
			sigilsInPlay.Remove(card);
			GC().Bus.Publish(new CardRemovedFromBoardEvent(card));
		}

		//Only collectible cards go back to the hand
		if (card.collectible)
		{
			cardsInHand.Add(card);
			GC().Bus.Publish(new CardReturnedToHandEvent(this, card));
			GC().Bus.Publish(new CardStatusChangedEvent(card));
		}

		if (!(card is Hero)) // Stops heroes from disappearing in successive arena battles.
		{
			card.InitialiseStats();
		}

		//Remove all universal card statuses like bleed
		foreach (CardEffect cardEffect in card.currentEffects.ToArray())
		{
			card.RemoveCardEffect(cardEffect);
		}

	}

	private void OnCardPutIntoDelayZone(PlayerPutCardIntoDelayZoneEvent gameEvent)
	{
		//If it was this player that put it in the delay zone, do effects and then show process so the other player can react if they want to
		if (!(gameEvent.card is Skill) && !(gameEvent.card is Hero)) //Can't put skills and the hero in the delayed zone.
		{
			if (gameEvent.card.controllingPlayer == this)
			{
				// Skills and the hero are filtered out above, so they never reach the delay zone.
				PutCardIntoDelayZone(gameEvent.card);

				// This delay stays 0.9 s even in aiOnlyTestMode.
				LeanTween.delayedCall(0.9f, () =>
				{
					if (this == GC().player1)
						GC().ProcessTriggers();
					else
					{
						GC().ProcessTriggers(() =>
						{
							//Then tell the AI to think so it doesn't process everything at once
							GC().aIControl.TakeTurn(this);
						});
					}
				});
			}
		}
	}

	//Put a card into the delay zone
	public void PutCardIntoDelayZone(Card card)
	{
		delayedCard = card;
		//Record the round it was put down, to prevent it being activated the turn it is played as an exploit.
		roundDelayed = GC().GetCurrentRound();

		// The cost is read here, before being set to 0 below; swapping the order would make
		// placement free.
		_resourcesThisTurn -= card.GetModifiedManaCost();
		GC().Bus.Publish(new ResourcesChangedEvent(this, _resourcesThisTurn, _maxResourcesThisTurn));

		if (cardsInHand.Contains(delayedCard))
		{
			RemoveHandCard(delayedCard);
		}

		//Set mana cost to 0 for UI purposes so it doesn't look like you double pay.
		card.SetModifiedManaCost(0);

		GC().Bus.Publish(new CardPutIntoDelayZoneEvent(delayedCard));
	}



}
