/*
 * While the left mouse button is held, every frame sends this object's PolyNavAgent toward the
 * cursor's world position under the main camera.
 */
using PolyNav;
using UnityEngine;

[RequireComponent(typeof(PolyNavAgent))]
public class ClickToMove : MonoBehaviour
{
    PolyNavAgent _agent;
    PolyNavAgent agent { get {
            return _agent != null ? _agent : (_agent = GetComponent<PolyNavAgent>()); } }

    void Update()
    {
        if (Input.GetMouseButton(0))
        {
            Debug.Log("hai");
            agent.SetDestination(Camera.main.ScreenToWorldPoint(Input.mousePosition));
        }
    }
}
