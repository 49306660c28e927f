/*
 * Holds per-step audio clips, which CutSceneControl plays by step index, plus dialogue strings.
 */
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class CutSceneDialogue : BaseGameSystem
{
    public List<string> dialogue = new List<string>();
    public List<AudioClip> audioClips = new List<AudioClip>();
}
