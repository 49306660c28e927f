// Stand-in for PolyNav's PolyNavAgent: SetDestination sets a goal, the agent walks there in a
// straight line over frames in its Update (maxSpeed world units a second on transform.position)
// and raises OnDestinationReached once on arrival.
using System;
using UnityEngine;

namespace PolyNav
{
    public class PolyNavAgent : MonoBehaviour
    {
        public PolyNav2D map;
        public float maxSpeed = 5f;
        public float stoppingDistance = 0.1f;

        public event Action OnDestinationReached;

        Vector2 destination;
        bool hasDestination;

        public bool SetDestination(Vector2 goal)
        {
            destination = goal;
            hasDestination = true;
            return true;
        }

        void Update()
        {
            if (!hasDestination) return;
            Vector3 position = transform.position;
            Vector2 current = new Vector2(position.x, position.y);
            float distance = Vector2.Distance(current, destination);
            float step = maxSpeed * Time.deltaTime;
            if (distance > stoppingDistance && step < distance)
            {
                Vector2 next = current + (destination - current) * (step / distance);
                transform.position = new Vector3(next.x, next.y, position.z);
                return;
            }
            transform.position = new Vector3(destination.x, destination.y, position.z);
            hasDestination = false;
            OnDestinationReached?.Invoke();
        }
    }
}
