/*
 * Converts a pointer click's screen position to a world point through mCamera and sends the
 * scene's first PolyNavAgent there; when the agent reports arrival, whatever callback sits in
 * onReachDestination runs.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using PolyNav;
using System;

public class CanvasClick : MonoBehaviour, IPointerClickHandler {

    public Camera mCamera;

    PolyNavAgent mAgent;

    public Action onReachDestination;

    public PolyNavAgent getAgent
    {
        get {
            if (mAgent == null) {
                mAgent = FindObjectOfType<PolyNavAgent>();
                return mAgent;
            }
            return mAgent;
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // A plain click wipes every callback in onReachDestination, including ones other
        // components added, before the move starts.
        onReachDestination = null;
        MoveTo(eventData.position);
    }

    public void MoveTo(Vector2 screenPost)
    {
        if (getAgent != null && mCamera != null)
        {
            getAgent.SetDestination((Vector2)mCamera.ScreenToWorldPoint(screenPost));
            // Removing before adding keeps exactly one handler attached however often MoveTo runs.
            getAgent.OnDestinationReached -= OnDestinationReached;
            getAgent.OnDestinationReached += OnDestinationReached;
        }
    }

    void OnDestinationReached() {
        Debug.Log("On Reach");
        if (onReachDestination != null) {
            onReachDestination.Invoke();
        }
    }
}
