using UnityEngine;

public class Skill : Card
{
	//The number of uses you have this game.
	public int initialUses;

	//The uses remaining this game
	public int usesRemaining;

	//Whether this is an active (targetable) or passive ability
	public bool activeAbility = false;

	//Whether this has been used this turn
	public bool usedThisTurn = false;

	public void Start()
	{
		//Subscribe
		GC().Bus.Subscribe<TurnStartedEvent>(OnTurnStarted);
	}

	public override void OnDestroy()
	{
	
		//Unsubscribe
		GC().Bus.Unsubscribe<TurnStartedEvent>(OnTurnStarted);
	}
	
	public override bool CanBeCastThisTurn()
	{
		//check if player has enough resources
		//check if has not been used this turn
		//check if it's still got uses
		//check if active

		if (!activeAbility) { return false; }
		if (usedThisTurn) { return false; }
		// Only exactly 0 blocks use; uses are reset per game, not per turn.
		if (usesRemaining == 0) { return false; }
		if (!controllingPlayer.isCurrentPlayer()) { return false; }
		// The check uses the modified cost, the same value CastCard deducts.
		if (controllingPlayer.GetResourcesThisTurn() < GetModifiedManaCost()) { return false; }
 
		return true;
	}

	public int GetUsesRemaining()
	{
		return usesRemaining;
	}

	public void SetUsesRemaining(int uses)
	{
		usesRemaining = uses;
		GC().Bus.Publish(new CardStatusChangedEvent(this));
	}

	private void OnTurnStarted(TurnStartedEvent gameEvent)
	{
		// Only the owner's turn clears usedThisTurn, so a skill used on the opponent's turn stays
		// locked until the owner's next turn.
		if (gameEvent.currentPlayer == controllingPlayer)
		{
			//reset usedthisturn
			usedThisTurn = false;
			GC().Bus.Publish(new CardStatusChangedEvent(this));
		}
	}

	public bool RequiresATarget()
	{
		//check ability
		if (GetComponent<Ability>().requiresTarget)
		{
			return true;
		}
		return false;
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
