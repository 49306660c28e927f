/*
 * Builds the walkable local map for a location and sends the player to battles, shops, crafting
 * spots, the job board or the exit. RenderLocation sets up the PolyNav map on the path sprite,
 * spawns the player agent at the entry point and draws the encounter markers. Each Move or Open
 * method stores an arrival callback on the map image's LocalMapClick and asks it to walk to a
 * target transform. On arrival, the callback publishes the matching event or returns to the world
 * map. The definition and point lists are parallel: the same index picks a battle or shop and its
 * position on the map.
 */
using System;
using System.Collections.Generic;
using PolyNav;
using UnityEngine;
using UnityEngine.UI;

public class LocalMapMenu : BaseGameSystem
{
    public Image mapImage;
    public SpriteRenderer pathSpriteRenderer;
    public GameObject playerPrefab;

    public List<BattleDefinition> encounters = new List<BattleDefinition>();
    public List<Transform> encounterPoints = new List<Transform>();

    public List<ShopDefinition> shops = new List<ShopDefinition>();
    public List<Transform> shopPoints = new List<Transform>();
    public List<Transform> craftingSpots = new List<Transform>();
    

    public Transform mapEntryPoint;
    public Transform mapExitPoint;

    public MapLocation mapLocation;

    public Transform jobBoardPoint;
    public Sprite sideQuestSprite;

    public void HideMenu()
    {
        gameObject.SetActive(false);
        LeanTween.cancel(gameObject);
    }

    public void RenderLocation(MapLocation mapLocation)
    {
        this.mapLocation = mapLocation;
        // The click handler converts between screen and world space through the canvas's world
        // camera.
        mapImage.GetComponent<LocalMapClick>().mCamera = GetComponentInParent<Canvas>().worldCamera;

        // The path sprite's object gets a polygon collider and a PolyNav2D map, which the spawned
        // agent uses as its navigation area.
        pathSpriteRenderer.gameObject.AddComponent<PolygonCollider2D>();
        pathSpriteRenderer.gameObject.AddComponent<PolyNav2D>();

        GameObject playerObj = Instantiate(playerPrefab, transform);
        playerObj.transform.localPosition = mapEntryPoint.localPosition;
        playerObj.GetComponent<PolyNavAgent>().map = pathSpriteRenderer.GetComponent<PolyNav2D>();

        RenderEncounterPoints();

    }

    void RotateMarker(GameObject marker)
    {
        // Spins the marker once around the vertical axis in 0.7 seconds, pauses 8 seconds, and
        // repeats for as long as the marker exists.
        LeanTween.rotateAround(marker, Vector3.up, 360, 0.7f).setEaseInOutSine().setOnComplete(() =>
        {
            marker.transform.rotation = Quaternion.identity;
            LeanTween.delayedCall(marker, 8f, () =>
            {
                RotateMarker(marker);
            });
        });
    }

    public void RenderEncounterPoints()
    {
        for (int i = 0; i < encounterPoints.Count;i++)
        {
            Transform encounterPoint = encounterPoints[i];
            // encounters[i] decides whether encounterPoints[i] is shown.
            encounterPoint.gameObject.SetActive(encounters[i].IsBattleAvailable());

            // Marker spins start one second apart: point 0 after 3 seconds, point 2 after 5. The
            // delay is registered on the menu object, so HideMenu's cancel removes it.
            LeanTween.delayedCall(gameObject, 3f+i, () => 
            {
                encounterPoint.rotation = Quaternion.identity;
                RotateMarker(encounterPoint.gameObject);
            });

            
            // The icon is added only while the marker image has no children, so repeated calls
            // don't stack icons. The original image is made fully transparent, and the copied icon
            // shows the enemy hero's sprite instead.
            if (encounterPoints[i].GetComponentInChildren<Image>(true).transform.childCount == 0)
            {
                encounterPoints[i].GetComponentInChildren<Image>(true).color = new Color(0f, 0f, 0f, 0f);
                GameObject encounterIconPopout = Instantiate(MS().encounterMenu.encounterIcon.gameObject, encounterPoints[i].GetComponentInChildren<Image>(true).transform);
                encounterIconPopout.transform.localScale = Vector3.one * 0.7f;

                encounterIconPopout.GetComponent<Image>().sprite = encounters[i].deck2.hero.GetSprite();
            }
            
        }
    }

    public void MoveToExit(Action action)
    {
        LocalMapClick draggable = mapImage.GetComponent<LocalMapClick>();
        draggable.onReachDestination = action;
        // The world position is turned into screen space because MoveTo converts it back through
        // the same camera.
        draggable.MoveTo(draggable.mCamera.WorldToScreenPoint(mapExitPoint.transform.position));
    }

    public void MoveToBattle(BattleDefinition battle)
    {
        // The battle's index in encounters selects its marker in encounterPoints.
        int index = encounters.IndexOf(battle);

        LocalMapClick draggable = mapImage.GetComponent<LocalMapClick>();
        draggable.onReachDestination = () =>
        {
            GC().Bus.Publish(new PlayerReachedEncounterEvent(battle));
        };
        draggable.MoveTo(draggable.mCamera.WorldToScreenPoint(encounterPoints[index].position));
    }

    public void OpenShop(int shopInt)
    {
        int index = shopInt;

        LocalMapClick draggable = mapImage.GetComponent<LocalMapClick>();
        draggable.onReachDestination = () =>
        {
            // shopInt indexes both shops and shopPoints.
            GC().Bus.Publish(new PlayerReachedShopEvent(shops[shopInt]));
        };
        draggable.MoveTo(draggable.mCamera.WorldToScreenPoint(shopPoints[index].position));
    }

    public void OpenCraft(int craftInt)
    {
        int index = craftInt;
        

        LocalMapClick draggable = mapImage.GetComponent<LocalMapClick>();
        draggable.onReachDestination = () =>
        {
            GC().Bus.Publish(new PlayerReachedCraftingSpotEvent());
        };
        draggable.MoveTo(draggable.mCamera.WorldToScreenPoint(craftingSpots[index].position));
    }

    public void MoveToJobBoard()
    {
        LocalMapClick draggable = mapImage.GetComponent<LocalMapClick>();
        draggable.onReachDestination = () =>
        {
            // JobBoardMenu subscribes to this event and opens the board.
            GC().Bus.Publish(new PlayerReachedJobBoardEvent());
        };
        draggable.MoveTo(draggable.mCamera.WorldToScreenPoint(jobBoardPoint.position));
    }

    public void TapExit()
    {
        MoveToExit(() => 
        {
            MS().campaignMenu.ShowWorldMap();
        });
    }

    public void MoveToBattle(int battleInt)
    {
        MoveToBattle(encounters[battleInt]);
    }
}
