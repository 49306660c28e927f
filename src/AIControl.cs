/*
 * Picks and performs one move for a computer-controlled player each time TakeTurn fires, after the
 * game's action delay. AIMakeMove stores the player in currentPlayer, then walks a fixed priority
 * ladder: cast a creature, then a weapon, skill, castable or sigil card, then one attack, then a
 * delay-zone action. It passes the turn if nothing applies. Every branch does a single action,
 * such as publishing an event on the game bus or calling CardTargetACard, and then returns, so one
 * call never chains two actions.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;

public class AIControl : BaseGameSystem
{
    private Player currentPlayer;

    void Start()
    {
    }

    void Update()
    {

    }

    /// <summary>
    /// Waits GC().DelayBetweenActions() seconds through LeanTween, then chooses a move; any
    /// exception during selection is logged and turned into a pass event, so a failure still ends
    /// the AI's turn.
    /// </summary>
    public void TakeTurn(Player _player)
    {
        LeanTween.delayedCall(GC().DelayBetweenActions(), () =>
        {
            try
            {
                AIMakeMove(_player);
            }
            catch (System.Exception e)
            {
                Debug.LogError(e);
                // Uses the field set by AIMakeMove, not the parameter, so it names whichever
                // player was stored most recently.
                GC().Bus.Publish(new PlayerPassTurnEvent(currentPlayer));
            }
        });
    }

    private void AIMakeMove(Player _player)
    {
        currentPlayer = _player;

        List<Card> cardsInPriority = new List<Card>();
        cardsInPriority.AddRange(currentPlayer.cardsInHand);
        // Hand is copied and sorted by modified mana cost, highest first, so pricier cards are
        // tried first; costs 2, 5, 3 are tried as 5, 3, 2.
        cardsInPriority = cardsInPriority.OrderByDescending(x => x.GetModifiedManaCost()).ToList();

        // IF CAN CAST CREATURE, CAST IT
        foreach (var card in cardsInPriority)
        {
            // Creatures have top priority: the first castable one in cost order is published and
            // the turn step ends.
            if (card is Creature && card.CanBeCastThisTurn())
            {
                GC().Bus.Publish(new CardCastEvent(card));
                return;
            }
        }

        // IF CAN CAST WEAPON, CAST IT
        if (currentPlayer.currentWeapon == null)
        {
            foreach (var card in cardsInPriority)
            {
                if (card is Weapon && card.CanBeCastThisTurn())
                {
                    GC().Bus.Publish(new CardCastEvent(card));
                    return;
                }
            }
        }

        // IF CAN CAST SKILL, CAST IT
        foreach (var card in currentPlayer.skills)
        {
            if (card is Skill && card.CanBeCastThisTurn() && ((Skill)card).AIFindTarget() != null)
            {
                GC().Bus.Publish(new CardCastEvent(card));
                return;
            }
        }

        // IF CAN CAST ARTIFACT, CAST IT
        foreach (var card in cardsInPriority)
        {
            if (card is Castable)
            {
                // With the delay zone active, cards that have a delayed ability are skipped here
                // and left to the delay-zone step near the end.
                if (!GC().usingDelayZone || card.GetDelayedAbility() == null)
                {
                    if (card.CanBeCastThisTurn() && ((Castable)card).AIFindTarget() != null)
                    {
                        GC().Bus.Publish(new CardCastEvent(card));
                        return;
                    }
                }
            }
        }

        // IF CAN CAST SIGIL, CAST IT
        foreach (var card in cardsInPriority)
        {
            // Sigils also need a target from AIFindTarget before being cast.
            if (card is Sigil && card.CanBeCastThisTurn() && ((Sigil)card).AIFindTarget() != null)
            {
                GC().Bus.Publish(new CardCastEvent(card));

                return;
            }
        }







        // -------- ATTACK

        // CALCULATE MY TOTAL CREATURE ATTACK, LIST OF ALL MY CHARACTERS
        List<Character> charactersByAttack = new List<Character>();
        charactersByAttack.AddRange(currentPlayer.cardsInPlay.ConvertAll(x => (Character)x));
        // Own characters are ordered by attack ascending, so every later loop tries the weakest
        // attacker first.
        charactersByAttack = charactersByAttack.OrderBy(x => x.GetCurrentAttack()).ToList();
        List<Character> charactersThatCanAttackHero = new List<Character>();
        int totalCreatureAttack = 0;

        // FOR EACH CHARACTER THAT CAN ATTACK, ADD TO STRONG ATTACK LIST
        foreach (var character in charactersByAttack)
        {
            // Only characters that can attack the enemy hero right now count toward the lethal
            // total.
            if (character.CanAttackThisTurn() && character.GetCurrentAttack() > 0 && currentPlayer.GetOpponent().GetHero().CanBeAttackedBy(character))
            {
                charactersThatCanAttackHero.Add(character);
                totalCreatureAttack += character.GetCurrentAttack();
            }
        }

        if (currentPlayer.GetHero().CanAttackThisTurn() && currentPlayer.GetHero().GetCurrentAttack() > 0 && currentPlayer.GetOpponent().GetHero().CanBeAttackedBy(currentPlayer.GetHero()))
        {
            charactersThatCanAttackHero.Add(currentPlayer.GetHero());
            totalCreatureAttack += currentPlayer.GetHero().GetCurrentAttack();
        }

        // IF CAN ATTACK FOR MORE THEN TOTAL OF ENEMY HERO LIFE
        if (totalCreatureAttack >= currentPlayer.GetOpponent().GetHero().GetCurrentLife() && charactersThatCanAttackHero.Count > 0)
        {
            // ATTACK HERO
            currentPlayer.CardTargetACard(charactersThatCanAttackHero[0], currentPlayer.GetOpponent().GetHero());
            return;
        }

        // MAKE CHARACTER ATTACK EXACT HEALTH CHARACTER
        foreach (var character in charactersByAttack)
        {
            if (character.CanAttackThisTurn() && character.GetCurrentAttack() > 0)
            {
                List<Character> enemyCharacters = new List<Character>();
                enemyCharacters.AddRange(currentPlayer.GetOpponent().cardsInPlay.ConvertAll(x => (Character)x));
                // Enemies sorted by life descending, so the biggest target the attacker can kill
                // is chosen: attack 3 against lives 5, 3, 1 picks the 3.
                enemyCharacters = enemyCharacters.OrderByDescending(x => x.GetCurrentLife()).ToList();

                foreach (var enemyCharacter in enemyCharacters)
                {
                    if (enemyCharacter.CanBeAttackedBy(character) && enemyCharacter.GetCurrentLife() <= character.GetCurrentAttack())
                    {
                        currentPlayer.CardTargetACard(character, enemyCharacter);
                        return;
                    }
                }
            }
        }

        // MAKE CHARACTER ATTACK GUARD CHARACTER
        foreach (var character in charactersByAttack)
        {
            if (character.CanAttackThisTurn() && character.GetCurrentAttack() > 0)
            {
                List<Character> enemyCharacters = new List<Character>();
                enemyCharacters.AddRange(currentPlayer.GetOpponent().cardsInPlay.ConvertAll(x => (Character)x));
                enemyCharacters = enemyCharacters.OrderByDescending(x => x.GetCurrentLife()).ToList();

                foreach (var enemyCharacter in enemyCharacters)
                {
                    // Otherwise the first attacker that can reach an enemy with a Guard effect
                    // attacks it, without checking whether it kills.
                    if (enemyCharacter.CanBeAttackedBy(character) && enemyCharacter.GetEffectsOfType<Guard>().Count > 0)
                    {
                        currentPlayer.CardTargetACard(character, enemyCharacter);
                        return;
                    }
                }
            }
        }

        // FOR EVERY CHARACTER, ATTACK HERO IF CAN ATTACK HERO
        foreach (var character in charactersByAttack)
        {
            if (character.CanAttackThisTurn() && character.GetCurrentAttack() > 0)
            {
                Hero enemyHero = currentPlayer.GetOpponent().GetHero();
                // Failing that, the weakest ready character that can reach the enemy hero attacks
                // it.
                if (enemyHero.CanBeAttackedBy(character))
                {
                    currentPlayer.CardTargetACard(character, enemyHero);
                    return;
                }
            }
        }

        // Hero attacks come last among attacks and do not consider the lethal total above.
        if (currentPlayer.GetHero().CanAttackThisTurn() && currentPlayer.GetHero().GetCurrentAttack() > 0)
        {
            List<Character> enemyCharacters = new List<Character>();
            enemyCharacters.AddRange(currentPlayer.GetOpponent().cardsInPlay.ConvertAll(x => (Character)x));
            enemyCharacters = enemyCharacters.OrderByDescending(x => x.GetCurrentLife()).ToList();
            foreach (var enemyCharacter in enemyCharacters)
            {
                if (enemyCharacter.CanBeAttackedBy(currentPlayer.GetHero()) && enemyCharacter.GetCurrentLife() <= currentPlayer.GetHero().GetCurrentAttack())
                {
                    // The hero takes a kill only if it has a ranged weapon or its life plus armor
                    // exceeds the target's attack, so it survives the return blow.
                    if (currentPlayer.currentWeapon.isRanged || (currentPlayer.GetHero().GetCurrentLife() + currentPlayer.GetHero().GetCurrentArmor() > enemyCharacter.GetCurrentAttack()))
                    {
                        if (enemyCharacter.GetEffectsOfType<Guard>().Count > 0 || enemyCharacter.GetCurrentLife() <= currentPlayer.GetHero().GetCurrentAttack())
                        {
                            currentPlayer.CardTargetACard(currentPlayer.GetHero(), enemyCharacter);
                            return;
                        }
                    }
                }
            }

            // Second pass drops the kill requirement: any reachable enemy with Guard, or one it
            // can kill, is attacked under the same survival rule.
            foreach (var enemyCharacter in enemyCharacters)
            {
                if (enemyCharacter.CanBeAttackedBy(currentPlayer.GetHero()))
                {
                    if ((currentPlayer.GetHero().GetCurrentLife() + currentPlayer.GetHero().GetCurrentArmor() > enemyCharacter.GetCurrentAttack()) || currentPlayer.currentWeapon.isRanged)
                    {
                        if (enemyCharacter.GetEffectsOfType<Guard>().Count > 0 || enemyCharacter.GetCurrentLife() <= currentPlayer.GetHero().GetCurrentAttack())
                        {
                            currentPlayer.CardTargetACard(currentPlayer.GetHero(), enemyCharacter);
                            return;
                        }
                    }
                }
            }

            Hero enemyHero = currentPlayer.GetOpponent().GetHero();
            if (enemyHero.CanBeAttackedBy(currentPlayer.GetHero()))
            {
                // When both heroes wield melee weapons and the enemy hero's attack would reach the
                // AI hero's life plus armor, with no PreventAttack on the enemy and no
                // Unattackable on the AI hero, this branch does nothing and the hero holds back.
                if (!currentPlayer.currentWeapon.isRanged && enemyHero.controllingPlayer.currentWeapon != null && !enemyHero.controllingPlayer.currentWeapon.isRanged && enemyHero.GetCurrentAttack() >= currentPlayer.GetHero().GetCurrentLife() + currentPlayer.GetHero().GetCurrentArmor() && enemyHero.GetEffectsOfType<PreventAttack>().Count == 0 && currentPlayer.GetHero().GetEffectsOfType<Unattackable>().Count == 0)
                {

                }
                else
                {
                    currentPlayer.CardTargetACard(currentPlayer.GetHero(), enemyHero);
                    return;
                }

            }

        }


        // FOR HERO, ATTACK HERO IF CAN ATTACK HERO
        // -- DONE ABOVE





        if (GC().usingDelayZone)
        {
            // Empty delay slot: while already holding a weapon, a castable weapon from hand is
            // parked in the delay zone first; otherwise any castable card with a delayed ability
            // is.
            if (currentPlayer.delayedCard == null)
            {
                if (currentPlayer.currentWeapon != null)
                {
                    // Loops over an array copy of the hand rather than the live list.
                    foreach (Card c in currentPlayer.cardsInHand.ToArray())
                    {
                        if (c is Weapon)
                        {
                            if (c.CanBeCastThisTurn())
                            {
                                GC().Bus.Publish(new PlayerPutCardIntoDelayZoneEvent(c));
                                return;
                            }
                        }
                    }
                }

                foreach (Card c in currentPlayer.cardsInHand.ToArray())
                {
                    if (c.GetDelayedAbility() != null && c.CanBeCastThisTurn())
                    {
                        GC().Bus.Publish(new PlayerPutCardIntoDelayZoneEvent(c));
                        return;
                    }
                }
            }
            else
            {
                // Occupied slot: a delayed ability is only cast when it finds a target; a card
                // without one is cast directly, with creatures and weapons needing no target.
                if (currentPlayer.delayedCard.GetDelayedAbility() != null)
                {
                    Card delayedCard = currentPlayer.delayedCard;
                    if (delayedCard.CanBeCastThisTurn() && currentPlayer.delayedCard.GetDelayedAbility().AIFindTarget() != null)
                    {
                        GC().Bus.Publish(new CardCastEvent(delayedCard));
                        return;
                    }
                }
                else
                {
                    Card delayedCard = currentPlayer.delayedCard;
                    if (delayedCard.CanBeCastThisTurn())
                    {
                        if (delayedCard is Creature || delayedCard is Weapon)
                        {
                            GC().Bus.Publish(new CardCastEvent(delayedCard));
                            return;
                        }
                        else if (delayedCard is Castable)
                        {
                            if (((Castable)delayedCard).AIFindTarget() != null)
                            {
                                GC().Bus.Publish(new CardCastEvent(delayedCard));
                                return;
                            }
                        }
                        else if (delayedCard is Sigil)
                        {
                            if (((Sigil)delayedCard).AIFindTarget() != null)
                            {
                                GC().Bus.Publish(new CardCastEvent(delayedCard));
                                return;
                            }
                        }
                    }
                }
            }
        }

        // END TURN
        GC().Bus.Publish(new PlayerPassTurnEvent(currentPlayer));
    }
}
