/*
 * Builds, stores and drives the roguelike route map, a grid of 16 columns by 6 rows in which each
 * point links back to points in the column before it. GenerateMap fills allMapPoints column by
 * column: random start points, copied camp and loot columns, ordinary random columns, and a single
 * boss at the end. SaveMap and LoadMap turn the points and links into index lists in MapData and
 * back, and RenderMap builds one button per grid cell. A press on a point checks that it links
 * back to the player's current point, moves the pin, and opens a battle, shop, camp or event.
 * BattleCompleted records the result and, after a boss, starts a new season with a fresh map.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System;
using UnityEngine.UI;

/// <summary>
/// Flat, serialisable form of the map. Entry i of pointTypes, rows and cols together describe the
/// point at position i of allMapPoints. Entry i of the two link lists is one back link, stored as a
/// from-index and a to-index. currentMapPoint is -1 when the player hasn't entered the map.
/// </summary>
public class MapData
{
    public List<int> pointTypes = new List<int>();
    public List<int> rows = new List<int>();
    public List<int> cols = new List<int>();
    public List<int> linkedBackPointsInts = new List<int>();
    public List<int> linkedBackPointsLinks = new List<int>();
    public int currentMapPoint = -1;
    public bool currentPointCompleted = false;
    public int seasonsCompleted = 0;
    public List<string> cardsNotYetPurchased = new List<string>();

    public static MapData CreateFromJSONString(string jsonString)
    {
        // An empty string skips StringUtil.Decrypt and goes straight to JsonUtility. Any other
        // input is decrypted first, so it must be text produced by SaveToString.
        if (jsonString == "") return JsonUtility.FromJson<MapData>(jsonString);
        else return JsonUtility.FromJson<MapData>(StringUtil.Decrypt(jsonString));
    }

    public string SaveToString()
    {
        // Serialises the public fields with JsonUtility and encrypts the result, the reverse of
        // CreateFromJSONString.
        return StringUtil.Crypt(JsonUtility.ToJson(this));
    }
}

/// <summary>
/// One map node. linkedBackPoints holds the points in the previous column that lead to it, so a
/// point can only be entered from one of them. Generated start points in column 0 have none.
/// </summary>
public class RogueLikePoint
{
    public RogueLikePointType pointType;
    public int row;
    public int col;
    public List<RogueLikePoint> linkedBackPoints = new List<RogueLikePoint>();
}

public class RogueLikeMap : BaseGameSystem
{
    /// <summary>
    /// One shared BattleDefinition, refilled by BuildAndStartBattle for every fight;
    /// BattleCompleted later reads its goldRewarded.
    /// </summary>
    public BattleDefinition battle;

    public Transform mapPointsHolder;
    public GameObject mapPointPrefab;
    public Transform mapBackground;
    public Transform mapPin;

    /// <summary>
    /// Pool from which BuildAndStartBattle draws 14 cards, with replacement, for each enemy.
    /// </summary>
    public List<Card> enemyCommonCards = new List<Card>();
    public List<PreconDeck> rogueLikeEnemyStartingDecks = new List<PreconDeck>();
    public List<PreconDeck> rogueLikeBossStartingDecks = new List<PreconDeck>();

    /// <summary>
    /// One button per grid cell, 16 times 6, rebuilt by RenderMap; cells without a point keep a
    /// null mapPoint.
    /// </summary>
    public List<RogueLikePointButton> allButtons = new List<RogueLikePointButton>();
    /// <summary>
    /// Every generated or loaded point, in creation order. SaveMap and LoadMap use positions in
    /// this list as point identities.
    /// </summary>
    List<RogueLikePoint> allMapPoints = new List<RogueLikePoint>();

    /// <summary>
    /// Null until the player enters a start point, and set back to null after a boss win.
    /// </summary>
    public RogueLikePoint playerCurrentPoint;
    public bool playerCurrentPointCompleted = false;

    /// <summary>
    /// Count of boss wins. It shapes generation (column 1 is forced to camp sites only while it is
    /// 0), enemy life, analytics names and the background.
    /// </summary>
    public int seasonsCompleted = 0;
    public List<Sprite> mapBackgrounds = new List<Sprite>();

    /// <summary>
    /// Inclusive upper bound on random points per column; the lower bound is 2. It must stay at
    /// most 6, the number of rows, or FindEmptyRowInColumn runs out of free rows.
    /// </summary>
    public int maxPointsPerLine = 4;

    public void ShowMenu()
    {
        // The buttons are rebuilt every time the map is shown, so they always reflect allMapPoints
        // and the current point.
        gameObject.SetActive(true);
        RenderMap();
    }

    public void HideMenu()
    {
        gameObject.SetActive(false);
    }

    public void GenerateMap()
    {
        // Shop cards are regenerated along with the map. Each column below is built from the one
        // before it, so the column order of the loop matters.
        MS().rogueLikeMenu.rogueLikeShopMenu.GenerateShopCards();

        allMapPoints.Clear();
        playerCurrentPoint = null;
        // Random.Range with ints excludes the maximum, so the loot column is 5 to 10. It can never
        // fall on column 1 or 14, which may be camp columns.
        int yellowColumnIndex = UnityEngine.Random.Range(5, 11);
        for (int col = 0; col < 16; col++)
        {
            if (col == 0)
            {
                //Generate the start
                int numberOfPointsInThisLine = UnityEngine.Random.Range(2, maxPointsPerLine + 1);
                // Two to maxPointsPerLine start points, each on a distinct random row, all easy
                // encounters with no back links.
                for (int i = 0; i < numberOfPointsInThisLine; i++)
                {
                    RogueLikePoint pointA = new RogueLikePoint();
                    pointA.col = col;
                    pointA.row = FindEmptyRowInColumn(col);
                    pointA.pointType = RogueLikePointType.EasyEncounter;
                    allMapPoints.Add(pointA);
                }
            } else if (col == 15)
            {
                //Generate Boss
                RogueLikePoint bossPoint = new RogueLikePoint();
                bossPoint.col = col;
                // The boss always sits on row 3 and links back to every point in column 14, so
                // every route ends there.
                bossPoint.row = 3;
                bossPoint.pointType = RogueLikePointType.BossEncounter;
                allMapPoints.Add(bossPoint);

                //Link to previous
                foreach (RogueLikePoint previousPoint in GetPointsInColumn(col - 1))
                {
                    bossPoint.linkedBackPoints.Add(previousPoint);
                }
            }
            else if (col == 14 || (seasonsCompleted == 0 && col == 1))
            {
                //Generate Camp Site
                //This point will be for each point behind it                
                foreach (RogueLikePoint previousPoint in GetPointsInColumn(col - 1))
                {
                    // Column 14, and column 1 in the first season, copy the previous column's rows
                    // one to one. Each copy is a camp site on the same row, linked only to that
                    // point. GetPointsInColumn returns a new list, so adding to allMapPoints
                    // inside this loop is allowed.
                    RogueLikePoint campfirePoint = new RogueLikePoint();
                    campfirePoint.col = col;
                    campfirePoint.row = previousPoint.row;
                    campfirePoint.pointType = RogueLikePointType.CampSite;
                    campfirePoint.linkedBackPoints.Add(previousPoint);
                    allMapPoints.Add(campfirePoint);
                }
            } else if (col == yellowColumnIndex)
            {
                //Generate Yellows
                //This point will be for each point behind it
                foreach (RogueLikePoint previousPoint in GetPointsInColumn(col - 1))
                {
                    // The loot column mirrors the previous column the same way, so every route
                    // through it passes exactly one Loot point.
                    RogueLikePoint yellow = new RogueLikePoint();
                    yellow.col = col;
                    yellow.row = previousPoint.row;
                    yellow.pointType = RogueLikePointType.Loot;
                    yellow.linkedBackPoints.Add(previousPoint);
                    allMapPoints.Add(yellow);
                }
            }
            else
            {
                //Generate the next set of points 2-4 points, not on the same row
                int numberOfPointsInThisLine = UnityEngine.Random.Range(2, maxPointsPerLine + 1);
                // Ordinary columns place 2 to maxPointsPerLine points on free rows, roll their
                // types, then link them back.
                for (int i = 0; i < numberOfPointsInThisLine; i++)
                {
                    RogueLikePoint pointA = new RogueLikePoint();
                    pointA.col = col;
                    pointA.row = FindEmptyRowInColumn(col);

                    //Generate random point type
                    int typeRoll = UnityEngine.Random.Range(0, 5);

                    // typeRoll runs from 0 to 4, so each of the five types has a one in five
                    // chance here.
                    if (typeRoll == 0)
                    {
                        pointA.pointType = RogueLikePointType.Unknown;
                    }
                    if (typeRoll == 1)
                    {
                        pointA.pointType = RogueLikePointType.Shop;
                    }
                    if (typeRoll == 2)
                    {
                        pointA.pointType = RogueLikePointType.CampSite;
                    }
                    if (typeRoll == 3)
                    {
                        pointA.pointType = RogueLikePointType.EasyEncounter;
                    }

                    if (typeRoll == 4)
                    {
                        pointA.pointType = RogueLikePointType.MediumEncounter;
                    }

                    // Column 13 discards that roll and picks evenly among four types without
                    // CampSite, so no camp site sits directly before the all-camp column 14.
                    if (col == 13)
                    {
                        int rerollWithoutCamp = UnityEngine.Random.Range(0, 4);

                        if (rerollWithoutCamp == 0)
                        {
                            pointA.pointType = RogueLikePointType.Unknown;
                        }
                        if (rerollWithoutCamp == 1)
                        {
                            pointA.pointType = RogueLikePointType.Shop;
                        }

                        if (rerollWithoutCamp == 2)
                        {
                            pointA.pointType = RogueLikePointType.EasyEncounter;
                        }

                        if (rerollWithoutCamp == 3)
                        {
                            pointA.pointType = RogueLikePointType.MediumEncounter;
                        }
                    }

                    allMapPoints.Add(pointA);
                }

                //Generate linkages
                foreach (RogueLikePoint point in GetPointsInColumn(col))
                {
                    //Link to at least one from previous round
                    point.linkedBackPoints.Add(GetNextPreviousValidPointFromPoint(point));

                    //Each number of points connected below it becomes less likely
                    int linkRollRange = 2;
                    // Points are linked in ascending row order, so links made by lower points
                    // constrain later ones through the crossover check. Each extra link after the
                    // first needs another successful roll, at falling odds of 1 in 2, then 1 in 4,
                    // then 1 in 6, and so on. For example, getting two extra links has odds 1/2 ×
                    // 1/4 = 1/8.
                    while (UnityEngine.Random.Range(0, linkRollRange) == 0)
                    {
                        linkRollRange += 2;
                        RogueLikePoint toAdd = GetNextPreviousValidPointFromPoint(point);
                        // Null means every remaining previous point is already linked or fails the
                        // crossover check, which ends the extra links early.
                        if (toAdd == null)
                        {
                            break;
                        }
                        point.linkedBackPoints.Add(toAdd);
                    }

                    foreach (RogueLikePoint previousPoint in point.linkedBackPoints)
                    {
                        // A point reached from a shop, camp site or medium encounter is forced to
                        // Unknown or EasyEncounter at 50/50, re-rolled once per such linked point.
                        // In these columns, such a point therefore always ends up as one of those
                        // two types.
                        if (previousPoint.pointType == RogueLikePointType.Shop ||
                            previousPoint.pointType == RogueLikePointType.CampSite ||
                            previousPoint.pointType == RogueLikePointType.MediumEncounter)
                        {
                            if (UnityEngine.Random.Range(0, 2) == 0)
                            {
                                point.pointType = RogueLikePointType.Unknown;
                            }
                            else
                            {
                                point.pointType = RogueLikePointType.EasyEncounter;
                            }
                        }
                    }
                }

                //Check for crossover
                foreach (RogueLikePoint point in GetPointsInColumn(col).OrderByDescending(x => x.row))
                {
                    //Check for ones higher than
                    foreach (RogueLikePoint prevPoint in point.linkedBackPoints.OrderByDescending(x => x.row))
                    {
                        // Because of the two breaks, only the point on the largest row of the
                        // column and its largest-row link are examined. Every previous-column
                        // point on a larger row than that link is added to it. For example, with
                        // that link on row 2 and previous points on rows 1, 3 and 5, links to rows
                        // 3 and 5 are added.
                        foreach (RogueLikePoint theirPrePoint in GetPointsInColumn(col - 1))
                        {
                            if (theirPrePoint.row > prevPoint.row)
                            {
                                point.linkedBackPoints.Add(theirPrePoint);
                            }
                        }

                        break;
                    }

                    break;
                }
            }
        }
    }

    /// <summary>
    /// Returns the first previous-column point, in ascending row order, that currentPoint isn't
    /// linked to yet and that no other point in currentPoint's column already links past, meaning
    /// to a larger row. Returns null if none qualifies. For example, if B in the same column links
    /// to row 3, a candidate on row 2 scores 1 and is skipped, while a candidate on row 4 scores 0
    /// and is returned.
    /// </summary>
    RogueLikePoint GetNextPreviousValidPointFromPoint(RogueLikePoint currentPoint)
    {
        foreach (RogueLikePoint possiblePoint in GetPointsInColumn(currentPoint.col - 1).ToArray())
        {
            if (!currentPoint.linkedBackPoints.Contains(possiblePoint))
            {
                //Check for crossovers
                int crossoverScore = 0;
                foreach (RogueLikePoint fromOtherPoint in GetPointsInColumn(currentPoint.col))
                {
                    if (fromOtherPoint != currentPoint)
                    {
                        foreach (RogueLikePoint possibleLink in fromOtherPoint.linkedBackPoints)
                        {
                            if (possibleLink.row > possiblePoint.row)
                            {
                                crossoverScore += 1;
                            }
                        }
                    }
                }
                if (crossoverScore == 0)
                {
                    return possiblePoint;
                }
            }
        }
        return null;
    }

    int FindEmptyRowInColumn(int column)
    {
        // Picks a random row from 0 to 5 that no point in the column uses yet. A free row is
        // required: with all six taken the list is empty, and indexing it throws.
        List<int> rowCheck = new List<int>();
        rowCheck.Add(0);
        rowCheck.Add(1);
        rowCheck.Add(2);
        rowCheck.Add(3);
        rowCheck.Add(4);
        rowCheck.Add(5);

        foreach (RogueLikePoint pre in GetPointsInColumn(column))
        {
            rowCheck.Remove(pre.row);
        }

        return rowCheck[UnityEngine.Random.Range(0, rowCheck.Count)];
    }

    List<RogueLikePoint> GetPointsInColumn(int column)
    {
        // Builds a new list sorted by ascending row, so callers can add to allMapPoints or to
        // links while iterating the result.
        List<RogueLikePoint> points = new List<RogueLikePoint>();

        foreach (RogueLikePoint point in allMapPoints)
        {
            if (point.col == column)
            {
                points.Add(point);
            }
        }

        List<RogueLikePoint> sortedList = new List<RogueLikePoint>();
        sortedList.AddRange(points.OrderBy(x => x.row));

        return sortedList;
    }

    public void LoadMap(string mapDataString)
    {
        // Points are created first in saved order, so the link indices and currentMapPoint refer
        // to the same positions SaveMap wrote.
        MapData mapData = MapData.CreateFromJSONString(mapDataString);

        allMapPoints.Clear();

        for (int i = 0; i < mapData.pointTypes.Count; i++)
        {
            RogueLikePoint newPoint = new RogueLikePoint();
            newPoint.col = mapData.cols[i];
            newPoint.row = mapData.rows[i];
            newPoint.pointType = (RogueLikePointType)mapData.pointTypes[i];
            allMapPoints.Add(newPoint);
        }

        // Links are attached only after every point exists, since either index of a pair may refer
        // to any saved point.
        for (int i = 0; i < mapData.linkedBackPointsInts.Count; i++)
        {
            RogueLikePoint from = allMapPoints[mapData.linkedBackPointsInts[i]];
            RogueLikePoint to = allMapPoints[mapData.linkedBackPointsLinks[i]];
            from.linkedBackPoints.Add(to);
        }

        // -1 marks a player who hasn't entered the map yet.
        if (mapData.currentMapPoint == -1)
        {
            playerCurrentPoint = null;
            playerCurrentPointCompleted = false;
        }
        else
        {
            playerCurrentPoint = allMapPoints[mapData.currentMapPoint];
            playerCurrentPointCompleted = mapData.currentPointCompleted;
        }

        seasonsCompleted = mapData.seasonsCompleted;

        // The shop's remaining cards are cleared, then refilled in saved order by resolving each
        // unique ID through the deck menu.
        MS().rogueLikeMenu.rogueLikeShopMenu.cardsNotYetPurchased.Clear();
        for (int i = 0; i < mapData.cardsNotYetPurchased.Count; i++)
        {
            Card card = MS().rogueLikeMenu.rogueLikeDeckMenu.GetCardByID(mapData.cardsNotYetPurchased[i]);
            MS().rogueLikeMenu.rogueLikeShopMenu.cardsNotYetPurchased.Add(card);
        }
    }

    public string SaveMap()
    {
        // Works as the inverse of LoadMap. A point's list position is its identity, so each link
        // is saved as the pair (index of point, index of linked point) and the current point as
        // its index, or -1.
        MapData mapData = new MapData();

        foreach (RogueLikePoint point in allMapPoints)
        {
            mapData.pointTypes.Add((int)point.pointType);
            mapData.cols.Add(point.col);
            mapData.rows.Add(point.row);

            foreach (RogueLikePoint linkedPoint in point.linkedBackPoints)
            {
                mapData.linkedBackPointsInts.Add(allMapPoints.IndexOf(point));
                mapData.linkedBackPointsLinks.Add(allMapPoints.IndexOf(linkedPoint));
            }
        }

        if (playerCurrentPoint == null)
        {
            mapData.currentMapPoint = -1;
            mapData.currentPointCompleted = false;
        }
        else
        {
            mapData.currentMapPoint = allMapPoints.IndexOf(playerCurrentPoint);
            mapData.currentPointCompleted = playerCurrentPointCompleted;
        }

        mapData.seasonsCompleted = seasonsCompleted;

        foreach (Card card in MS().rogueLikeMenu.rogueLikeShopMenu.cardsNotYetPurchased)
        {
            mapData.cardsNotYetPurchased.Add(card.uniqueID);
        }

        return mapData.SaveToString();
    }

    RogueLikePoint FindRogueLikePoint(int column, int row)
    {
        // Linear lookup by grid cell. It returns null for an empty cell, which RenderMap turns
        // into a blank button.
        foreach (RogueLikePoint possibleMatch in allMapPoints)
        {
            if (possibleMatch.col == column && possibleMatch.row == row)
            {
                return possibleMatch;
            }
        }
        return null;
    }

    void RenderMap()
    {
        // Destroys the old buttons and creates one per cell, 96 in all, in column-major order. It
        // then sets the background and leaves each button's Render call to DelayedRender.
        allButtons.Clear();

        //Delete Exisiting Buttons
        foreach (Transform child in mapPointsHolder)
        {
            Destroy(child.gameObject);
        }

        //Make NEw Buttons
        for (int col = 0; col < 16; col++)
        {
            for (int row = 0; row < 6; row++)
            {
                RogueLikePointButton point = Instantiate(mapPointPrefab, mapPointsHolder).GetComponent<RogueLikePointButton>();
                point.rogueLikeMap = this;
                point.mapPoint = FindRogueLikePoint(col, row);
                allButtons.Add(point);
            }
        }

        // Backgrounds cycle every four seasons; season 5, for example, uses index 1.
        // mapBackgrounds needs four sprites to cover indices 0 to 3.
        int backgroundIndex = seasonsCompleted % 4;
        Sprite backgroundSprite = mapBackgrounds[backgroundIndex];
        foreach (Image image in mapBackground.GetComponentsInChildren<Image>())
        {
            image.sprite = backgroundSprite;
        }

        StartCoroutine(DelayedRender());
    }

    IEnumerator DelayedRender()
    {

        // Unity defers Destroy to the end of the current update, so after this wait only the new
        // buttons are found as children. The pin is then placed on the current point's button.
        yield return new WaitForEndOfFrame();

        foreach (RogueLikePointButton button in mapPointsHolder.GetComponentsInChildren<RogueLikePointButton>())
        {
            button.Render();
        }

        PositionPin(true);
    }

    public void PositionPin(bool instantly = true)
    {
        // With no current point, the pin goes to a fixed anchored position; otherwise it goes onto
        // the current point's button, either instantly or with a 0.7 s tween.
        if (playerCurrentPoint != null)
        {
            if (instantly)
            {
                mapPin.transform.position = GetButtonForMapPoint(playerCurrentPoint).transform.position;
            } else
            {
                // To get the tween target in local space, the pin's world position is briefly set
                // to the button's, localPosition is read, and the old position is restored before
                // tweening.
                Vector3 originalPosition = mapPin.position;
                mapPin.position = GetButtonForMapPoint(playerCurrentPoint).transform.position;
                Vector3 wantedPosition = mapPin.localPosition;
                mapPin.position = originalPosition;
                LeanTween.moveLocal(mapPin.gameObject, wantedPosition, 0.7f);
            }
        } else
        {
            mapPin.GetComponent<RectTransform>().anchoredPosition = new Vector2(-1380, 0);
        }
    }

    public RogueLikePointButton GetButtonForMapPoint(RogueLikePoint point)
    {
        // Linear search of allButtons. It returns null if the point has no button, for example
        // before RenderMap has run.
        foreach (RogueLikePointButton button in allButtons)
        {
            if (button.mapPoint == point)
            {
                return button;
            }
        }
        return null;
    }

    public void PlayerPressedMapPoint(RogueLikePoint point)
    {
        // Only a Living hero may move; any other status only shows a notification naming the hero
        // and the status.
        if (MS().rogueLikeMenu.rogueLikeDeckMenu.rogueLikeHeroStatus == RogueLikeHeroStatus.Living)
        {
            if (!GC().testMode)
            {
                //Make sure that this point is a legit point
                if (playerCurrentPoint != null || point.linkedBackPoints.Count != 0)
                {
                    // Outside test mode, a move is allowed if the point links back to the current
                    // point, or if there is no current point and the point has no back links. For
                    // example, with no current point, a column-2 point has links and
                    // Contains(null) is false, so the press is ignored.
                    if (!point.linkedBackPoints.Contains(playerCurrentPoint))
                    {
                        return;
                    }
                }
            }

            // The move is saved before anything opens, with the new point not yet completed.
            playerCurrentPoint = point;
            playerCurrentPointCompleted = false;
            MS().rogueLikeMenu.rogueLikeDeckMenu.SaveRogueLikeProgress();


            PositionPin(false);

            // Waits 0.7 s, the length of the pin tween, before opening what the point holds.
            LeanTween.delayedCall(0.7f, () => {
                if (point.pointType == RogueLikePointType.EasyEncounter || point.pointType == RogueLikePointType.MediumEncounter || point.pointType == RogueLikePointType.BossEncounter)
                {
                    BuildAndStartBattle(point);
                }
                else if (point.pointType == RogueLikePointType.CampSite)
                {
                    HideMenu();
                    MS().rogueLikeMenu.rogueLikeDeckMenu.ShowCampsite();
                }
                else if (point.pointType == RogueLikePointType.Shop)
                {
                    HideMenu();
                    MS().rogueLikeMenu.rogueLikeShopMenu.ShowMenu();
                }
                else if (point.pointType == RogueLikePointType.Loot)
                {
                    HideMenu();
                    MS().rogueLikeMenu.rogueLikeEventMenu.ShowRandomEvent(true);
                }
                else if (point.pointType == RogueLikePointType.Unknown)
                {
                    if (!GC().testMode)
                    {
                        // The roll runs from 1 to 100. Rolls 1-25 (25%) start an easy battle,
                        // 26-35 (10%) open the shop, 36-40 (5%) call ShowRandomEvent(true), 41-60
                        // (20%) open the campsite, and 61-100 (40%) call ShowRandomEvent(false).
                        // The battle case changes the point's type to EasyEncounter for good, so
                        // BattleCompleted and analytics see an easy encounter.
                        int roll = UnityEngine.Random.Range(1, 101);
                        if (roll <= 25)
                        {
                            point.pointType = RogueLikePointType.EasyEncounter;
                            BuildAndStartBattle(point);
                        }
                        else if (roll <= 35)
                        {
                            HideMenu();
                            MS().rogueLikeMenu.rogueLikeShopMenu.ShowMenu();
                        }
                        else if (roll <= 40)
                        {
                            Debug.Log("Treasure");
                            HideMenu();
                            MS().rogueLikeMenu.rogueLikeEventMenu.ShowRandomEvent(true);
                        }
                        else if (roll <= 60)
                        {
                            HideMenu();
                            MS().rogueLikeMenu.rogueLikeDeckMenu.ShowCampsite();
                        }
                        else
                        {
                            HideMenu();
                            MS().rogueLikeMenu.rogueLikeEventMenu.ShowRandomEvent(false);
                        }
                    }
                    else
                    {
                        // Test mode skips the roll and always calls ShowRandomEvent(false).
                        HideMenu();
                        MS().rogueLikeMenu.rogueLikeEventMenu.ShowRandomEvent(false);
                    }
                }
            });
        } else
        {
            //Make sure player is cable of continuing
            GC().Bus.Publish(new NotificationShownEvent(MS().rogueLikeMenu.rogueLikeDeckMenu.myDeck.hero.GetCardName() + " is " + MS().rogueLikeMenu.rogueLikeDeckMenu.rogueLikeHeroStatus + ". You cannot continue this quest."));
        }
    }

    void BuildAndStartBattle(RogueLikePoint point)
    {
        //Set starting deck and skills
        battle.deck1 = MS().rogueLikeMenu.rogueLikeDeckMenu.myDeck;
        // Side 1 takes the player's deck object, whose startingCards are replaced by cardsInDeck,
        // plus the equipped skills.
        battle.deck1.startingCards.Clear();
        battle.deck1.startingCards.AddRange(MS().rogueLikeMenu.rogueLikeDeckMenu.cardsInDeck);
        battle.cardsInPlay1.Clear();
        battle.sigilsInPlay1.Clear();
        battle.skillsInPlay1.Clear();
        battle.skillsInPlay1.AddRange(MS().rogueLikeMenu.rogueLikeDeckMenu.skillsEquipped);

        battle.sigilsInPlay2.Clear();
        battle.cardsInPlay2.Clear();
        battle.deck2.startingCards.Clear();
        // Cards from the random enemy precon and the commons below are split: Skill cards go to
        // skillsInPlay2 and all others to the enemy deck.
        PreconDeck newEnemyPreconDeck = rogueLikeEnemyStartingDecks[UnityEngine.Random.Range(0, rogueLikeEnemyStartingDecks.Count)];
        battle.skillsInPlay2.Clear();

        foreach (Card newStarterCard in newEnemyPreconDeck.startingCards)
        {
            if (newStarterCard is Skill)
            {
                battle.skillsInPlay2.Add(newStarterCard);
            } else
            {
                battle.deck2.startingCards.Add(newStarterCard);
            }
        }

        //Add random commons
        for (int i = 0; i < 14; i++)
        {
            // Commons are drawn with replacement, so the same card can be added more than once.
            Card commonCardToAdd = enemyCommonCards[UnityEngine.Random.Range(0, enemyCommonCards.Count)];
            if (commonCardToAdd is Skill)
            {
                battle.skillsInPlay2.Add(commonCardToAdd);
            }
            else
            {
                battle.deck2.startingCards.Add(commonCardToAdd);
            }
        }

        //Set enemy hero and sigils
        battle.deck2.hero = GetComponentInChildren<Hero>();
        // The enemy hero is a Hero component under this map, reused and overwritten for each
        // battle. Its name starts as the precon's name and, outside test mode, is replaced by a
        // random job-board name and sprite.
        battle.deck2.hero.cardNames[0] = newEnemyPreconDeck.deckName;

        battle.deck2.hero.race.Clear();
        // Race is picked uniformly by casting an index from 0 to the number of Race values minus
        // one.
        battle.deck2.hero.race.Add((Race)UnityEngine.Random.Range(0, Enum.GetValues(typeof(Race)).Length));

        //Set the life range for the enemy based off of the level
        int chapterCompleted = 14 + point.col + 1 + (6 * seasonsCompleted);
        // chapterCompleted is 15 + column + 6 per season. For column 3 in season 1 that gives 24,
        // so min is 22 and max is 26. Random.Range excludes the max, so an easy enemy gets 22 to
        // 25 life and a medium one gets 44 to 51.
        int minLife = chapterCompleted - 2;
        int maxLife = chapterCompleted + 2;

        // Reset here so that only a boss adjustment below can set a setup action.
        battle.gameSetupAction = null;

        //Change to random jobboard player
        if (!GC().testMode)
        {
            battle.deck2.hero.cardNames[0] = MS().campaignMenu.jobBoardMenu.enemyNames[UnityEngine.Random.Range(0, MS().campaignMenu.jobBoardMenu.enemyNames.Count)];
            battle.deck2.hero.sprites[0] = MS().campaignMenu.jobBoardMenu.enemySprites[UnityEngine.Random.Range(0, MS().campaignMenu.jobBoardMenu.enemySprites.Count)];
        }

        if (point.pointType == RogueLikePointType.EasyEncounter)
        {
            battle.deck2.hero.initialLife = UnityEngine.Random.Range(minLife, maxLife);
            // Gold ranges, with upper bounds exclusive: easy 10 to 20, medium 20 to 40, boss 40 to
            // 60.
            battle.goldRewarded = UnityEngine.Random.Range(10, 21);
            battle.deck2.hero.SetCurrentLife(battle.deck2.hero.initialLife);
        }

        if (point.pointType == RogueLikePointType.MediumEncounter)
        {
            battle.deck2.hero.initialLife = UnityEngine.Random.Range(minLife * 2, maxLife * 2);
            battle.goldRewarded = UnityEngine.Random.Range(20, 41);
            battle.deck2.hero.SetCurrentLife(battle.deck2.hero.initialLife);
        }

        if (point.pointType == RogueLikePointType.BossEncounter)
        {
            battle.deck2.hero.initialLife = UnityEngine.Random.Range(minLife * 3, maxLife * 3);
            battle.goldRewarded = UnityEngine.Random.Range(40, 61);

            //Actually work out adjustments
            PreconDeck newBossPreconDeck = rogueLikeBossStartingDecks[UnityEngine.Random.Range(0, rogueLikeBossStartingDecks.Count)];

            // The boss precon replaces all of side 2: deck, skills, cards and sigils in play, and
            // the hero, whose own initialLife sets its current life.
            battle.deck2.startingCards.Clear();
            battle.skillsInPlay2.Clear();
            foreach (Card newStarterCard in newBossPreconDeck.startingCards)
            {
                if (newStarterCard is Skill)
                {
                    battle.skillsInPlay2.Add(newStarterCard);
                }
                else
                {
                    battle.deck2.startingCards.Add(newStarterCard);
                }
            }

            battle.cardsInPlay2.Clear();
            battle.cardsInPlay2.AddRange(newBossPreconDeck.choiceOfCards1);
            battle.sigilsInPlay2.Clear();
            battle.sigilsInPlay2.AddRange(newBossPreconDeck.choiceOfCards2);
            battle.deck2.hero = newBossPreconDeck.hero;
            battle.deck2.hero.SetCurrentLife(battle.deck2.hero.initialLife);


            foreach (BattleAdjustment adjustment in newBossPreconDeck.GetComponents<BattleAdjustment>())
            {
                // Every BattleAdjustment on the boss precon adjusts the battle in component order,
                // but gameSetupAction keeps only the last one's InBattleAdjustment.
                adjustment.AdjustBattle(battle);
                battle.gameSetupAction = adjustment.InBattleAdjustment;
            }
        }

        // The board index runs from 1 to boardImages.Count - 1, so index 0 is never picked.
        battle.boardInt = UnityEngine.Random.Range(1, CS().boardImages.Count);
        if (!GC().testMode)
        {
            // Outside test mode, the hero is saved as Deceased before the battle starts.
            // BattleCompleted restores Living only on a win, so any save taken before that records
            // Deceased.
            MS().rogueLikeMenu.rogueLikeDeckMenu.rogueLikeHeroStatus = RogueLikeHeroStatus.Deceased;
            MS().rogueLikeMenu.rogueLikeDeckMenu.SaveRogueLikeProgress();
        }
        MS().StartCardGame(battle);

        // The analytics name holds the season and point type, for example
        // gauntlet_start_s_0_EasyEncounter.
        AC().LogEvent("gauntlet_start_s_" + seasonsCompleted.ToString() + "_" + point.pointType.ToString());
    }

    public void BattleCompleted(bool p1Win, int newLife)
    {
        // The player's remaining life is stored, the point is marked completed and progress is
        // saved before the result is examined, whether the battle was won or lost.
        MS().rogueLikeMenu.rogueLikeDeckMenu.myDeck.hero.SetCurrentLife(newLife);
        playerCurrentPointCompleted = true;
        MS().rogueLikeMenu.rogueLikeDeckMenu.SaveRogueLikeProgress();

        // ShowMenu hides every roguelike sub-menu before the outcome below opens its own screens.
        MS().rogueLikeMenu.ShowMenu();
        if (p1Win)
        {
            MS().rogueLikeMenu.rogueLikeDeckMenu.rogueLikeHeroStatus = RogueLikeHeroStatus.Living;
            MS().rogueLikeMenu.rogueLikeDeckMenu.currentGold += battle.goldRewarded;
            MS().rogueLikeMenu.rogueLikeDeckMenu.SaveRogueLikeProgress();
            AC().LogEvent("gauntlet_win_s_" + seasonsCompleted.ToString() + "_" + playerCurrentPoint.pointType.ToString());

            if (playerCurrentPoint.pointType == RogueLikePointType.BossEncounter)
            {
                playerCurrentPoint = null;
                // seasonsCompleted is raised before GenerateMap, so the new map no longer forces
                // camp sites into column 1. The hero is then healed to maxLife.
                seasonsCompleted++;
                GenerateMap();

                MS().rogueLikeMenu.rogueLikeDeckMenu.myDeck.hero.SetCurrentLife(MS().rogueLikeMenu.rogueLikeDeckMenu.myDeck.hero.maxLife);
                MS().rogueLikeMenu.rogueLikeDeckMenu.SaveRogueLikeProgress();

                // After a boss, a Sigil3 reward is offered when three or more skills are equipped,
                // and a Skill reward otherwise.
                if (MS().rogueLikeMenu.rogueLikeDeckMenu.skillsEquipped.Count >= 3)
                {
                    MS().rogueLikeMenu.rogueLikeDeckMenu.ShowRewardChoices(RogueLikeRewardType.Sigil3);
                } else
                {
                    MS().rogueLikeMenu.rogueLikeDeckMenu.ShowRewardChoices(RogueLikeRewardType.Skill);
                }
            }
            else if (playerCurrentPoint.pointType == RogueLikePointType.MediumEncounter)
            {
                MS().rogueLikeMenu.rogueLikeDeckMenu.ShowRewardChoices(RogueLikeRewardType.Sigil1);
            }
            else
            {
                MS().rogueLikeMenu.rogueLikeDeckMenu.ShowRewardChoices(RogueLikeRewardType.Normal);
            }

            MS().rogueLikeMenu.rogueLikeGoldRewardMenu.ShowMenu(battle.goldRewarded);
        } else
        {
            // A loss hands off to PlayerDied, or in test mode simply returns to the map.
            AC().LogEvent("gauntlet_lose_s_" + seasonsCompleted.ToString() + "_" + playerCurrentPoint.pointType.ToString());
            if (!GC().testMode)
            {
                MS().rogueLikeMenu.rogueLikeDeckMenu.PlayerDied();
            } else
            {
                MS().rogueLikeMenu.ShowMap();
            }
        }
    }
}
