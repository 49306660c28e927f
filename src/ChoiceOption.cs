/*
 * A button option that reports its optionInt to the nearest parent RogueLikeEventMenu.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChoiceOption : BaseGameSystem
{
    public Text optionText;

    public int optionInt;

    public void SelectOption()
    {
        GetComponentInParent<RogueLikeEventMenu>().SelectOption(optionInt);
    }
}
