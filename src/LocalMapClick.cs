/*
 * Moves the local map's navigation agent to a clicked or requested screen point and runs an
 * optional callback when the agent arrives.
 */
using System;
using PolyNav;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class LocalMapClick : BaseGameSystem, IPointerClickHandler
{
    public Camera mCamera;

    private PolyNavAgent mAgent;

    public PolyNavAgent getAgent
    {
        // Finds the scene's first PolyNavAgent once and caches it.
        get { return mAgent != null ? mAgent : mAgent = GameObject.FindObjectOfType<PolyNav.PolyNavAgent>(); }
    }

    public Action onReachDestination;

    public void OnPointerClick(PointerEventData eventData)
    {
        // A direct click clears any arrival action queued by LocalMapMenu, so tapping elsewhere
        // drops a pending shop, battle or exit action.
        onReachDestination = null;
        MoveTo(eventData.position);
    }

    public void MoveTo(Vector2 screenPost)
    {
        if (getAgent != null && mCamera != null)
        {
            getAgent.SetDestination(mCamera.ScreenToWorldPoint(screenPost));
            // Removing before adding keeps the handler attached only once, however many moves are
            // requested.
            getAgent.OnDestinationReached -= OnDestinationReached;
            getAgent.OnDestinationReached += OnDestinationReached;
        }
    }

    void OnDestinationReached()
    {
        if (onReachDestination != null)
            onReachDestination();
    }
}
