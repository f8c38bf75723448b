/*
 * Stand-in for the event bus plug-in the game uses (Messenger): listeners are kept by event name,
 * each event with one delegate type. Broadcasting with REQUIRE_LISTENER (the default) to an event
 * that has no listener, or broadcasting with other argument types than its listeners take, throws.
 */
using System;
using System.Collections.Generic;

public enum MessengerMode { DONT_REQUIRE_LISTENER, REQUIRE_LISTENER }

public class MessengerException : Exception
{
    public MessengerException(string message) : base(message) { }
}

internal static class MessengerInternal
{
    internal static readonly Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();

    internal static void Add(string eventType, Delegate listener)
    {
        eventTable.TryGetValue(eventType, out Delegate d);
        if (d != null && d.GetType() != listener.GetType())
            throw new MessengerException("Listener for \"" + eventType + "\" takes " + listener.GetType().Name + ", but the event has " + d.GetType().Name);
        eventTable[eventType] = Delegate.Combine(d, listener);
    }

    /// <summary>
    /// Removing a listener from an event that has none returns quietly in this stub, whereas the
    /// messenger plug-in throws a listener exception when it does not know the event.
    /// </summary>
    internal static void Remove(string eventType, Delegate listener)
    {
        if (!eventTable.TryGetValue(eventType, out Delegate d)) return;
        d = Delegate.Remove(d, listener);
        if (d == null) eventTable.Remove(eventType);
        else eventTable[eventType] = d;
    }

    internal static T Get<T>(string eventType, MessengerMode mode) where T : Delegate
    {
        if (!eventTable.TryGetValue(eventType, out Delegate d))
        {
            if (mode == MessengerMode.REQUIRE_LISTENER)
                throw new MessengerException("Broadcasting \"" + eventType + "\" with no listener");
            return null;
        }
        if (d is T t) return t;
        throw new MessengerException("Broadcasting \"" + eventType + "\" as " + typeof(T).Name + ", but its listeners take " + d.GetType().Name);
    }
}

public static class Messenger
{
    public static void AddListener(string eventType, Action handler) { MessengerInternal.Add(eventType, handler); }
    public static void RemoveListener(string eventType, Action handler) { MessengerInternal.Remove(eventType, handler); }
    public static void Broadcast(string eventType, MessengerMode mode = MessengerMode.REQUIRE_LISTENER)
    {
        MessengerInternal.Get<Action>(eventType, mode)?.Invoke();
    }
}

public static class Messenger<T>
{
    public static void AddListener(string eventType, Action<T> handler) { MessengerInternal.Add(eventType, handler); }
    public static void RemoveListener(string eventType, Action<T> handler) { MessengerInternal.Remove(eventType, handler); }
    public static void Broadcast(string eventType, T arg1, MessengerMode mode = MessengerMode.REQUIRE_LISTENER)
    {
        MessengerInternal.Get<Action<T>>(eventType, mode)?.Invoke(arg1);
    }
}

public static class Messenger<T, U>
{
    public static void AddListener(string eventType, Action<T, U> handler) { MessengerInternal.Add(eventType, handler); }
    public static void RemoveListener(string eventType, Action<T, U> handler) { MessengerInternal.Remove(eventType, handler); }
    public static void Broadcast(string eventType, T arg1, U arg2, MessengerMode mode = MessengerMode.REQUIRE_LISTENER)
    {
        MessengerInternal.Get<Action<T, U>>(eventType, mode)?.Invoke(arg1, arg2);
    }
}
