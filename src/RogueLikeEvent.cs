/*
 * Data for one rogue-like event: an ID, names, intro texts, an intro sprite and its ordered steps.
 */
using System.Collections.Generic;
using UnityEngine;

public class RogueLikeEvent : BaseGameSystem
{
    public string uniqueID;
    public List<string> eventNames = new List<string>();
    public List<string> introStrings = new List<string>();

    public Sprite introSprite;
    public List<RogueLikeEventStep> steps = new List<RogueLikeEventStep>();
}
