/*
 * Shows one battle's name in a list entry, greys its background when the battle is not available,
 * and publishes that battle when tapped.
 */
using UnityEngine;
using UnityEngine.UI;

public class EncounterEntry : BaseGameSystem
{
	private BattleDefinition battle;

	public Text label;
	public Image bgImage;

	public void Render(BattleDefinition battle)
	{
		this.battle = battle;
		label.text = battle.GetBattleName();
		if(!battle.IsBattleAvailable())
		{
			bgImage.color = new Color(0.6666667f, 0.6666667f, 0.6666667f);
		}
	}

	public void OnTap()
	{
        GC().Bus.Publish<EncounterEntryTappedEvent>(new EncounterEntryTappedEvent(battle));
    }
}
