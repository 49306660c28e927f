// Stand-in for the GameEventBus library's bus interface (the game imports its namespace).
using System;
using GameEventBus.Events;

namespace GameEventBus.Plugins.Interfaces
{
    public interface IEventBus
    {
        void Subscribe<TEventBase>(Action<TEventBase> action) where TEventBase : EventBase;
        void Unsubscribe<TEventBase>(Action<TEventBase> action) where TEventBase : EventBase;
        void Publish<TEventBase>(TEventBase eventItem) where TEventBase : EventBase;
    }
}
