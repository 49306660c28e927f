using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One local map area: its background, the walkable path image, the two doors and the obstacles.
/// TempMapDatabase looks it up by areaId.
/// </summary>
public class MapConfig : ScriptableObject
{
    public string areaId;
    public Sprite fullBg;
    public Sprite pathImage;
    public MapDoor mapEntry;
    public MapDoor mapExit;
    public List<MapPoint> mapObstacles = new List<MapPoint>();
}
