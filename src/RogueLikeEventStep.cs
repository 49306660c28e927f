/*
 * Base event step holding its choice labels; the default option handler just lets the event
 * advance.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RogueLikeEventStep : BaseGameSystem
{
    public List<string> choiceStrings = new List<string>();

    public virtual bool ExecuteOptionCode(int optionInt)
    {
        return true;
    }
}
