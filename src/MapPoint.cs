/*
 * Serializable map point pairing a sprite with a local position Vector3.
 */
using System;
using UnityEngine;

[Serializable]
public struct MapPoint
{
    public Sprite pointSprite;
    public Vector3 localPost;
}
