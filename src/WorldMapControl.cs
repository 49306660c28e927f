/*
 * Drives the world map panel. Showing it labels the current location, pans the scrollable content
 * to that location and fades out locations the quest menu won't let the player enter. Labels are
 * kept in a list so they can be cleared together, and timed labels remove themselves after a
 * delay.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WorldMapControl : BaseGameSystem
{
	public List<GameObject> labels = new List<GameObject>();
	public Transform locationPanel;
	public GameObject locationLabelPrefab;
	public ScrollRect scrollView;
	public Transform contentPanel;
    public Transform mapPin;

	private void Start()
	{
		// Subscribe to Events
		GC().Bus.Subscribe<MapLocationClickedEvent>(OnMapLocationClicked);

		ClearLocationLabels();
	}

	public void ShowMenu()
	{
		gameObject.SetActive(true);

		MapLocation currentLoc = MS().campaignMenu.questMenu.GetCurrentLocation();
		ShowLocationLabel(currentLoc);
		// PositionMapAtLocation clears labels, so the timed label just shown is destroyed and
		// replaced by a permanent one.
		PositionMapAtLocation(currentLoc);
		UpdateLocationVisibility();
	}

	public void HideMenu()
	{
		gameObject.SetActive(false);
	}

	public void ClearLocationLabels()
	{
		foreach (GameObject label in labels)
		{
			Destroy(label);
		}

		labels.Clear();
	}

	public void ShowLocationLabel(MapLocation mapLocation, float duration = 3f)
	{
		GameObject labelGO = Instantiate(locationLabelPrefab, mapLocation.transform);
		labels.Add(labelGO);
		labelGO.GetComponentInChildren<Text>().text = mapLocation.GetName();

		// A duration of zero or less keeps the label until ClearLocationLabels runs.
		if (duration > 0f)
		{
			LeanTween.delayedCall(duration, delegate ()
			{
				labels.Remove(labelGO);
				Destroy(labelGO);
			});
        }
	}

	public MapLocation GetMapLocationByID(LocationID locationID)
	{
		MapLocation[] locations = locationPanel.GetComponentsInChildren<MapLocation>();

		foreach (MapLocation location in locations)
		{
			if (location.locationID == locationID)
			{
				return location;
			}
		}

		return null;
	}

	private void OnMapLocationClicked(MapLocationClickedEvent gameEvent)
	{

	}

	public void UpdateLocationVisibility()
	{
		MapLocation[] locations = locationPanel.GetComponentsInChildren<MapLocation>();

		foreach (MapLocation location in locations)
		{
			if (MS().campaignMenu.questMenu.CanEnterLocation(location))
			{
				location.GetComponent<Image>().color = Color.white;
			}
			else
			{
				// Blocked locations keep their image but become fully transparent.
				location.GetComponent<Image>().color = new Color(1, 1, 1, 0);
			}
		}
	}

    public void PositionMapAtLocation(MapLocation loc)
    {
		MS().campaignMenu.questMenu.SetCurrentLocation(loc);
		ClearLocationLabels();
		ShowLocationLabel(loc, 0);
		
		Vector3 destination = new Vector3(loc.transform.position.x, loc.transform.position.y, 0);
		// Shifting the content by minus the location's world position lands the location at world
		// y 0 and at x equal to the canvas's anchored x; e.g. loc at (300, 120) moves the content
		// by (-300 plus that x, -120).
		Vector3 post = contentPanel.transform.position - destination + GetComponentInParent<Canvas>().GetComponent<RectTransform>().anchoredPosition.x * Vector3.right;
        // The pin's local target is the sum of the location's and its parent's local positions.
        LeanTween.moveLocal(mapPin.gameObject, loc.transform.parent.localPosition + loc.transform.localPosition, 0.7f).setEaseInOutSine();
        LeanTween.move(contentPanel.gameObject, post, 0.7f).setEaseInOutSine().setOnComplete(delegate()
		{
			// Scrolling is enabled only once the 0.7 s pan has finished.
			scrollView.enabled = true;
		});
    }
}
