/*
 * Routes int-keyed events to listeners taking zero to six typed arguments. Each arity class only
 * forwards AddListener and RemoveListener to BroadCastMessengerInternal, and all of them read the
 * same shared dictionary. So one event id holds a single list that may mix delegates of different
 * signatures. Broadcast looks the id up, copies its list, and calls in registration order each
 * entry that casts to the caller's delegate type, passing over the rest. A listener added as
 * PCallback<int> on id 9001 is therefore reached only through
 * BroadCastMessenger<int>.Broadcast(9001, x).
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Entry point for events with no argument; its handlers sit beside typed ones under the same ids.
/// </summary>
public static class BroadCastMessenger
{
    static public void AddListener(int eventType, PCallback handler)
    {
        BroadCastMessengerInternal.AddListener(eventType, handler);
    }
    static public void RemoveListener(int eventType, PCallback handler)
    {
        BroadCastMessengerInternal.RemoveListener(eventType, handler);
    }
    /// <summary>
    /// An id with no list does nothing, since the internal class drops a list once it is empty. An
    /// exception thrown by a listener leaves this loop, so the later listeners of that broadcast
    /// are not called.
    /// </summary>
    static public void Broadcast(int eventType)
    {
        if (EventDic.ContainsKey(eventType))
        {
            List<Delegate> tempList = new List<Delegate>(EventDic[eventType]);
            // A copy of the list is read, so a listener that adds or removes on this same id during the
            // call does not shift the indices of this broadcast.
            for (int i = 0; i < tempList.Count; i++)
            {
                // Mixed lists are expected: with PCallback<int> h and PCallback g both on id 9001,
                // Broadcast(9001) calls g and writes the log line below for h.
                PCallback callback = tempList[i] as PCallback;
                if (callback != null)
                {
                    callback();
                }
                else
                {
                    UnityEngine.Debug.Log(string.Format("Broadcasting message {0} but listeners have a different signature than the broadcaster.", eventType));
                }
            }
        }
    }
    /// <summary>
    /// Holds the same dictionary object as BroadCastMessengerInternal.EventDic, read when this
    /// class is initialized; the add and remove calls above write into it.
    /// </summary>
    static Dictionary<int, List<Delegate>> EventDic = BroadCastMessengerInternal.EventDic;
}

/// <summary>
/// One-argument form. Each closed type such as BroadCastMessenger&lt;int&gt; has its own static
/// field, yet every one points at the shared dictionary.
/// </summary>
public static class BroadCastMessenger<T>
{
    static public void AddListener(int eventType, PCallback<T> handler)
    {
        BroadCastMessengerInternal.AddListener(eventType, handler);
    }
    static public void RemoveListener(int eventType, PCallback<T> handler)
    {
        BroadCastMessengerInternal.RemoveListener(eventType, handler);
    }
    static public void Broadcast(int eventType, T arg1)
    {
        List<Delegate> tempList;
        // Unlike the plain form, a listener of another signature is skipped here with no log line.
        if (EventDic.TryGetValue(eventType, out tempList))
        {
            // Because a snapshot is walked, a listener removed by an earlier handler in this same
            // broadcast is still called, and one added is first called on the next broadcast.
            tempList = new List<Delegate>(tempList);
            for (int i = 0; i < tempList.Count; i++)
            {
                PCallback<T> callback = tempList[i] as PCallback<T>;
                if (callback != null)
                {
                    callback(arg1);
                }
            }
        }
    }
    /// <summary>
    /// Same dictionary as every other arity.
    /// </summary>
    static Dictionary<int, List<Delegate>> EventDic = BroadCastMessengerInternal.EventDic;
}

/// <summary>
/// Two-argument form, same pattern; Broadcast calls only entries that cast to PCallback&lt;T,
/// U&gt;.
/// </summary>
public static class BroadCastMessenger<T, U>
{
    static public void AddListener(int eventType, PCallback<T, U> handler)
    {
        BroadCastMessengerInternal.AddListener(eventType, handler);
    }
    static public void RemoveListener(int eventType, PCallback<T, U> handler)
    {
        BroadCastMessengerInternal.RemoveListener(eventType, handler);
    }
    static public void Broadcast(int eventType, T arg1, U arg2)
    {
        List<Delegate> tempList;
        if (EventDic.TryGetValue(eventType, out tempList))
        {
            tempList = new List<Delegate>(tempList);
            for (int i = 0; i < tempList.Count; i++)
            {
                PCallback<T, U> callback = tempList[i] as PCallback<T, U>;
                if (callback != null)
                {
                    callback(arg1, arg2);
                }
            }
        }
    }

    static Dictionary<int, List<Delegate>> EventDic = BroadCastMessengerInternal.EventDic;
}

/// <summary>
/// Three-argument form; only PCallback&lt;T, U, V&gt; entries are called.
/// </summary>
public static class BroadCastMessenger<T, U, V>
{
    static public void AddListener(int eventType, PCallback<T, U, V> handler)
    {
        BroadCastMessengerInternal.AddListener(eventType, handler);
    }
    static public void RemoveListener(int eventType, PCallback<T, U, V> handler)
    {
        BroadCastMessengerInternal.RemoveListener(eventType, handler);
    }
    static public void Broadcast(int eventType, T arg1, U arg2, V arg3)
    {
        List<Delegate> tempList;
        if (EventDic.TryGetValue(eventType, out tempList))
        {
            tempList = new List<Delegate>(tempList);
            for (int i = 0; i < tempList.Count; i++)
            {
                PCallback<T, U, V> callback = tempList[i] as PCallback<T, U, V>;
                if (callback != null)
                {
                    callback(arg1, arg2, arg3);
                }
            }
        }
    }
    static Dictionary<int, List<Delegate>> EventDic = BroadCastMessengerInternal.EventDic;
}

/// <summary>
/// Four-argument form; only PCallback&lt;T, U, V, W&gt; entries are called.
/// </summary>
public static class BroadCastMessenger<T, U, V, W>
{
    static public void AddListener(int eventType, PCallback<T, U, V, W> handler)
    {
        BroadCastMessengerInternal.AddListener(eventType, handler);
    }
    static public void RemoveListener(int eventType, PCallback<T, U, V, W> handler)
    {
        BroadCastMessengerInternal.RemoveListener(eventType, handler);
    }
    static public void Broadcast(int eventType, T arg1, U arg2, V arg3, W arg4)
    {
        List<Delegate> tempList;
        if (EventDic.TryGetValue(eventType, out tempList))
        {
            tempList = new List<Delegate>(tempList);
            for (int i = 0; i < tempList.Count; i++)
            {
                PCallback<T, U, V, W> callback = tempList[i] as PCallback<T, U, V, W>;
                if (callback != null)
                {
                    callback(arg1, arg2, arg3, arg4);
                }
            }
        }
    }

    static Dictionary<int, List<Delegate>> EventDic = BroadCastMessengerInternal.EventDic;
}

/// <summary>
/// Five-argument form; only PCallback&lt;T, U, V, W, X&gt; entries are called.
/// </summary>
public static class BroadCastMessenger<T, U, V, W, X>
{
    static public void AddListener(int eventType, PCallback<T, U, V, W, X> handler)
    {
        BroadCastMessengerInternal.AddListener(eventType, handler);
    }
    static public void RemoveListener(int eventType, PCallback<T, U, V, W, X> handler)
    {
        BroadCastMessengerInternal.RemoveListener(eventType, handler);
    }
    static public void Broadcast(int eventType, T arg1, U arg2, V arg3, W arg4, X arg5)
    {
        List<Delegate> tempList;
        if (EventDic.TryGetValue(eventType, out tempList))
        {
            tempList = new List<Delegate>(tempList);
            for (int i = 0; i < tempList.Count; i++)
            {
                PCallback<T, U, V, W, X> callback = tempList[i] as PCallback<T, U, V, W, X>;
                if (callback != null)
                {
                    callback(arg1, arg2, arg3, arg4, arg5);
                }
            }
        }
    }
    static Dictionary<int, List<Delegate>> EventDic = BroadCastMessengerInternal.EventDic;
}

/// <summary>
/// Six-argument form; only PCallback&lt;T, U, V, W, X, Y&gt; entries are called.
/// </summary>
public static class BroadCastMessenger<T, U, V, W, X, Y>
{
    static public void AddListener(int eventType, PCallback<T, U, V, W, X, Y> handler)
    {
        BroadCastMessengerInternal.AddListener(eventType, handler);
    }
    static public void RemoveListener(int eventType, PCallback<T, U, V, W, X, Y> handler)
    {
        BroadCastMessengerInternal.RemoveListener(eventType, handler);
    }
    static public void Broadcast(int eventType, T arg1, U arg2, V arg3, W arg4, X arg5, Y arg6)
    {
        List<Delegate> tempList;
        if (EventDic.TryGetValue(eventType, out tempList))
        {
            tempList = new List<Delegate>(tempList);
            for (int i = 0; i < tempList.Count; i++)
            {
                PCallback<T, U, V, W, X, Y> callback = tempList[i] as PCallback<T, U, V, W, X, Y>;
                if (callback != null)
                {
                    callback(arg1, arg2, arg3, arg4, arg5, arg6);
                }
            }
        }
    }

    static Dictionary<int, List<Delegate>> EventDic = BroadCastMessengerInternal.EventDic;
}
