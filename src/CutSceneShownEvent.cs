/*
 * Event that carries the GameObject of the shown cutscene in a public field set by its
 * constructor.
 */
using GameEventBus.Plugins.Interfaces ;
using GameEventBus.Events ;
using UnityEngine ;

public class CutSceneShownEvent : EventBase
{
	public GameObject cutsceneObj;

	public CutSceneShownEvent(GameObject cutsceneObj)
	{
		this.cutsceneObj = cutsceneObj;
	}
}
