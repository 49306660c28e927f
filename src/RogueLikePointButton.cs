/*
 * Draws one node of the roguelike map. Render picks the node's icon, enlarges boss nodes, draws a
 * line back to each node this one links from, and pulses the nodes the player may pick next; a
 * click is passed back to rogueLikeMap.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class RogueLikePointButton : BaseGameSystem
{
    public RogueLikeMap rogueLikeMap;
    public RogueLikePoint mapPoint;
    public Button pointButton;
    public List<Sprite> buttonIcons = new List<Sprite>();
    public LineRenderer line;


    public void Render()
    {
        // A button with no map point is hidden and gets no lines or pulse.
        if (mapPoint == null)
        {
            pointButton.gameObject.SetActive(false);
        }
        else
        {
            // buttonIcons is indexed by the point type's integer value, so the sprites must follow
            // the enum's order.
            pointButton.GetComponent<Image>().sprite = buttonIcons[(int)mapPoint.pointType];
            foreach (RogueLikePoint backPoint in mapPoint.linkedBackPoints)
            {
                LineRenderer newLine = Instantiate(line.gameObject, transform).GetComponent<LineRenderer>();
                // This is the linked node's position relative to this button, so each line runs in
                // local space from that node (index 0) to this button's origin (index 9).
                Vector2 backPointPos = rogueLikeMap.GetButtonForMapPoint(backPoint).GetComponent<RectTransform>().anchoredPosition - GetComponent<RectTransform>().anchoredPosition;
                newLine.positionCount = 10;
                newLine.SetPosition(0, backPointPos);
                newLine.SetPosition(9, Vector3.zero);
                // Inner points 1–8 sit at i/10, from 0.1 to 0.8 of the way toward this node.
                for (int i = 1; i < newLine.positionCount - 1; i++)
                {
                    Vector3 linePos = Vector3.Lerp(backPointPos, Vector3.zero, ((float)i / (float)newLine.positionCount));
                    newLine.SetPosition(i, linePos);
                }
            }
            if (mapPoint.pointType == RogueLikePointType.BossEncounter)
            {
                pointButton.GetComponent<RectTransform>().localScale = Vector3.one * 3;
            }

            // With no current point, only start nodes (no back links) pulse; otherwise the nodes
            // linked back to the current point pulse.
            if (MS().rogueLikeMenu.rogueLikeMap.playerCurrentPoint == null)
            {
                if (mapPoint.linkedBackPoints.Count == 0)
                {
                    LeanTween.scale(pointButton.gameObject, Vector3.one * 1.2f, 0.7f).setEaseInSine().setLoopPingPong(-1);
                }
            }
            else if (mapPoint.linkedBackPoints.Contains(MS().rogueLikeMenu.rogueLikeMap.playerCurrentPoint))
            {
                LeanTween.scale(pointButton.gameObject, Vector3.one * 1.2f, 0.7f).setEaseInSine().setLoopPingPong(-1);
            }
        }

        // The template only serves as the source for the clones, so it is hidden.
        line.gameObject.SetActive(false);
    }

    public void PlayerPressedMapPoint()
    {
        rogueLikeMap.PlayerPressedMapPoint(mapPoint);
    }
}
