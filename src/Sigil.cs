using UnityEngine;

public class Sigil : Card
{
	//The initial turns left until the sigil expires when cast
	public int initialDuration;

	//The number of turns remaining before the sigil expires
	private int turnsRemaining;

	//Whether the sigil should trigger on expiry
	public bool triggerOnExpiry = false;


	private void Start()
	{
		//Subscribe
		GC().Bus.Subscribe<BeforeTurnStartedEvent>(OnBeforeTurnStarted);
	}

	private void OnDestroy()
	{
		//Unsubscribe

		GC().Bus.Unsubscribe<BeforeTurnStartedEvent>(OnBeforeTurnStarted);
	}

	public override void InitialiseStats()
	{
		base.InitialiseStats();
		// The duration restarts whenever stats are initialised, including when inscribed and when
		// discarded.
		turnsRemaining = initialDuration;
	}

	public int GetTurnsRemaining()
	{
		return turnsRemaining;
	}

	public void SetTurnsRemaining(int turns)
	{
		turnsRemaining = turns;
		GC().Bus.Publish(new CardStatusChangedEvent(this));
	}

	//Reduce duration (or expire) if it's either player's second turn
	private void OnBeforeTurnStarted(BeforeTurnStartedEvent gameEvent)
	{
		if (controllingPlayer == gameEvent.currentPlayer)
		{
			//Only start at start of second turn, or at start of enemy first turn if this was cast in round 1
			if (controllingPlayer.sigilsInPlay.Contains(this))
			{
				// In round 0 only player2's sigils tick. A sigil player1 inscribes in round 0
				// first ticks at player1's turn in round 1.
				if (GC().GetCurrentRound() > 0 || GC().GetCurrentPlayer() == GC().player2)
				{
					ReduceDuration();
				}
			}
		}
	}



	public void ReduceDuration()
	{
		// The count stops at 0, so an initialDuration of 0 expires on the first tick.
		if (turnsRemaining > 0)
		{
			turnsRemaining--;
		}

		//start bonus ability if specified
		if (turnsRemaining == 0)
		{
			if (triggerOnExpiry)
			{
				if (GetComponent<Ability>())
				{
					// The trigger is stacked before DiscardCard resets this sigil's stats.
					GC().StackTrigger(GetComponent<Ability>());
				}
			}

			//Discard this
			controllingPlayer.DiscardCard(this);
		}
		else
		{
			GC().Bus.Publish(new CardStatusChangedEvent(this));
		}
	}


	public bool IsInPlay()
	{
		return controllingPlayer.sigilsInPlay.Contains(this);
	}

	public virtual Character AIFindTarget()
	{
		return GetComponent<Ability>().AIFindTarget();
	}
}
