/*
 * A clickable location on the world map that supplies its localized name and description. When
 * clicked, it publishes MapLocationExpandedEvent, which LocationMenu handles to show the location.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MapLocation : BaseGameSystem, IPointerClickHandler
{
    public LocationID locationID;
    
    public List<string> locationNames;
    public List<string> locationDescriptions;

    public LocalMapMenu localMapMenuPrefab;

    float clickTimer;
    void Update()
    {
        // clickTimer counts down by frame time while it is positive.
        if (clickTimer > 0)
        {
            clickTimer -= Time.deltaTime;
        }
    }
    
    public string GetName()
    {
        if (locationNames.Count > 0)
        {
            // The localization key is the locationID text followed by LocationName. The first
            // entry of locationNames is passed as the second argument if the list has one,
            // otherwise null; GetDescription follows the same pattern.
            return MS().GetLocalizedString(locationID + "LocationName", locationNames[0]);
        } else 
        {
            return MS().GetLocalizedString(locationID + "LocationName", null);
        }
        
    }

    public string GetDescription()
    {
        if (locationDescriptions.Count > 0)
        {
            return MS().GetLocalizedString(locationID + "LocationDescription", locationDescriptions[0]);
        } else 
        {
            return MS().GetLocalizedString(locationID + "LocationDescription", null);
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        GC().Bus.Publish(new MapLocationExpandedEvent(this));
    }

    
}
