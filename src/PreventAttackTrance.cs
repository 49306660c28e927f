/*
 * Attack-preventing effect that removes itself whenever its card is damaged, even for 0.
 */
using UnityEngine;

public class PreventAttackTrance : PreventAttack
{
	public override void OnCharacterDamaged(CharacterDamagedEvent gameEvent)
    {
		if (gameEvent.defenderCard == this.thisCard())
        {
			( (Character) this.thisCard() ).RemoveCardEffect(this);
        }
	}
}
