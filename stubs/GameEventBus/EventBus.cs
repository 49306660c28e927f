// Stand-in for the GameEventBus library's EventBus: Publish<T> delivers the event to the
// subscribers of exactly that event type, in the order they subscribed. A handler may subscribe
// or unsubscribe while an event is being delivered: one added then gets the next event, one
// removed gets no further call.
using System;
using System.Collections.Generic;
using GameEventBus.Events;
using GameEventBus.Plugins.Interfaces;

namespace GameEventBus
{
    public class EventBus : IEventBus
    {
        sealed class Subscription
        {
            public Delegate action;
            public bool removed;
        }

        readonly Dictionary<Type, List<Subscription>> subscriptions = new Dictionary<Type, List<Subscription>>();

        public void Subscribe<TEventBase>(Action<TEventBase> action) where TEventBase : EventBase
        {
            if (action == null) return;
            if (!subscriptions.TryGetValue(typeof(TEventBase), out var list))
                subscriptions[typeof(TEventBase)] = list = new List<Subscription>();
            list.Add(new Subscription { action = action });
        }

        /// <summary>Removes one subscription of this handler (the latest, as delegate removal does).</summary>
        public void Unsubscribe<TEventBase>(Action<TEventBase> action) where TEventBase : EventBase
        {
            if (action == null || !subscriptions.TryGetValue(typeof(TEventBase), out var list)) return;
            for (int i = list.Count - 1; i >= 0; i--)
            {
                if (!Equals(list[i].action, action)) continue;
                list[i].removed = true;
                list.RemoveAt(i);
                return;
            }
        }

        public void Publish<TEventBase>(TEventBase eventItem) where TEventBase : EventBase
        {
            if (!subscriptions.TryGetValue(typeof(TEventBase), out var list)) return;
            foreach (var subscription in list.ToArray())
            {
                if (subscription.removed) continue;
                ((Action<TEventBase>)subscription.action)(eventItem);
            }
        }
    }
}
