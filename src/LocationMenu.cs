/*
 * Shows the name, description and entry availability of a world map location when MapLocation
 * publishes MapLocationExpandedEvent, and walks the player there on entry.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class LocationMenu : BaseGameSystem
{
    public Text titleText;
    public Text infoText;
    MapLocation maplocation;

    public Button enterLocationButton;

    void Start()
    {
        GC().Bus.Subscribe<MapLocationExpandedEvent>(OnMapLocationExpanded);
    }

    void OnMapLocationExpanded(MapLocationExpandedEvent gameEvent)
    {
        gameObject.SetActive(true);
        titleText.text = gameEvent.maploc.GetName();
        // Turns literal backslash-n sequences in the localized text into real line breaks.
        infoText.text = gameEvent.maploc.GetDescription().Replace("\\n", "\n");
        maplocation = gameEvent.maploc;

        // Entry is allowed only when the quest menu permits it for this location.
        enterLocationButton.interactable = MS().campaignMenu.questMenu.CanEnterLocation(maplocation);
    }

    public void HideMenu()
    {
        gameObject.SetActive(false);
    }

    public void EnterLocation()
    {
        HideMenu();
        MS().campaignMenu.WalkAcrossWorldMapToLoc(maplocation);
    }
    
}
