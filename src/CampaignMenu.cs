/*
 * Drives the campaign map screen, switching between the world map and a single instantiated
 * local-area map kept in localMapContainer and referenced by localMapMenu. Tapped encounters
 * arrive through the event bus. Available battles are walked to, either directly on the current
 * local map or by leaving it and crossing the world map, while unavailable ones are reported as
 * reached. Update shows a quest highlight after two idle seconds while no encounter is available.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CampaignMenu : BaseGameSystem
{
    public QuestMenu questMenu;
    public WorldMapControl worldMapControl;
    public Transform localMapContainer;
    public LocalMapMenu localMapMenu;
    public ShopMenu shopMenu;
    public CraftingMenu craftingMenu;
    public GameObject locationLabelImage;

    public GameObject questHighlightImage;

    public JobBoardMenu jobBoardMenu;

    public BattleType battleType;

    /// <summary>
    /// Seconds left before the idle quest highlight reappears; held at 2 while the mouse button is
    /// down.
    /// </summary>
    float lastTapTimer;

    private void Start()
    {

        GC().Bus.Subscribe<EncounterEntryTappedEvent>(OnEncounterEntryTapped);
    }

    /// <summary>
    /// Returns true when every encounter on the current local map is unavailable, and also when the
    /// list is empty.
    /// </summary>
    private bool CheckNoEncounters()
    {
        foreach(BattleDefinition bd in localMapMenu.encounters)
        {
            if (bd.IsBattleAvailable())
            {
                return false;
            }
        }

        return true;
    }

    public void Update()
    {
        if (gameObject.activeInHierarchy)
        {
            if (Input.GetMouseButton(0))
            {
                lastTapTimer = 2;
                questHighlightImage.SetActive(false);
            }

            // Unity's null check also treats a destroyed local map as missing, so the countdown
            // runs on the world map too.
            if (!localMapMenu || CheckNoEncounters())
            {
                if (lastTapTimer>0)
                {
                    lastTapTimer -= Time.deltaTime;
                    // Zero is crossed once per idle period: after a press leaves the timer at 2,
                    // about two seconds without pressing reach it, and the timer then stays at or
                    // below zero until the next press.
                    if (lastTapTimer <= 0)
                    {
                        Color c = questHighlightImage.GetComponent<Image>().color;
                        // The highlight is re-enabled fully transparent and placed over the first
                        // child of the navigation panel.
                        questHighlightImage.GetComponent<Image>().color = new Color(c.r, c.g, c.b, 0);
                        questHighlightImage.SetActive(true);
                        questHighlightImage.transform.position = MS().navPanel.GetChild(0).position;
                    }
                }
            }


        }
    }

    public void ShowMenu()
    {

        gameObject.SetActive(true);
        if (shopMenu.gameObject.activeInHierarchy)
            shopMenu.HideMenu();
        if (craftingMenu.gameObject.activeInHierarchy)
            craftingMenu.HideMenu();
        if (jobBoardMenu.gameObject.activeInHierarchy)
            jobBoardMenu.HideMenu();

        // With no live local map, the screen falls back to the world map.
        if (!localMapMenu)
        {
            ShowWorldMap();
        }


        GC().Bus.Publish(new CampaignMenuOpenedEvent());
        questHighlightImage.SetActive(false);
    }

    public void HideMenu()
    {
        gameObject.SetActive(false);
    }

    void ShowLocalAreaMap(LocalMapMenu localMapPrefab, MapLocation loc)
    {
        worldMapControl.HideMenu();

        // Old local maps are destroyed first so the container ends up holding only the new one,
        // which SetSiblingIndex(0) puts first among its siblings.
        foreach (Transform t in localMapContainer)
        {
            Destroy(t.gameObject);
        }

        GameObject localMap =  Instantiate(localMapPrefab.gameObject, localMapContainer);
        localMap.transform.localPosition = Vector3.zero;
        localMap.transform.SetSiblingIndex(0);
        localMapMenu = localMap.GetComponent<LocalMapMenu>();

        localMapMenu.RenderLocation(loc);

        locationLabelImage.SetActive(true);

        locationLabelImage.GetComponentInChildren<Text>().text = loc.GetName();

        // The shop and craft buttons appear only if the location has at least one shop or crafting
        // spot.
        questMenu.shopButton.gameObject.SetActive(localMapMenu.shops.Count > 0);
        questMenu.craftButton.gameObject.SetActive(localMapMenu.craftingSpots.Count > 0);
    }

    public void ShowWorldMap()
    {
        foreach (Transform t in localMapContainer)
        {
            Destroy(t.gameObject);
        }

        worldMapControl.ShowMenu();

        locationLabelImage.SetActive(false);

        questMenu.shopButton.gameObject.SetActive(false);
        questMenu.craftButton.gameObject.SetActive(false);
    }

    void OnEncounterEntryTapped(EncounterEntryTappedEvent gameEvent)
    {

        if (gameEvent.battle.IsBattleAvailable())
        {
            // From the world map, walk straight to the battle; if the battle is on the current
            // local map, move to it there; otherwise exit the local map, reopen the world map and
            // walk from there.
            if (worldMapControl.isActiveAndEnabled)
            {
                MoveToBattle(gameEvent.battle);
                
            } else if (localMapMenu.encounters.Contains(gameEvent.battle))
            {
                localMapMenu.MoveToBattle(gameEvent.battle);
            } else
            {
                localMapMenu.MoveToExit(() =>
                {
                    ShowWorldMap();
                    MoveToBattle(gameEvent.battle);
                });
            }

    
        }
        else
        {
            //Encounter marked complete and any other nessacary reward stuff
            GC().Bus.Publish(new PlayerReachedEncounterEvent(gameEvent.battle));
        }
    }

    void MoveToBattle(BattleDefinition battle)
    {
        WalkAcrossWorldMapToLoc(worldMapControl.GetMapLocationByID(battle.locationID));
        StartCoroutine(WaitThenMoveToBattle(battle));
    }

    IEnumerator WaitThenMoveToBattle(BattleDefinition battle)
    {
        // The 1.2 second wait outlasts the 0.7 second delay in WalkAcrossWorldMapToLoc, so
        // localMapMenu already points at the newly built map when MoveToBattle runs.
        yield return new WaitForSeconds(1.2f);
        localMapMenu.MoveToBattle(battle);

    }

    public void WalkAcrossWorldMapToLoc(MapLocation loc)
    {
        worldMapControl.PositionMapAtLocation(loc);

        LeanTween.delayedCall(0.7f, ()=>
        {
            ShowLocalAreaMap(loc.localMapMenuPrefab, loc); 
        });

    }

}
