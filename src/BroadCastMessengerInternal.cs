/*
 * Keeps each event id's listener list for every BroadCastMessenger arity, free of nulls,
 * duplicates and empty lists.
 */
using System;
using System.Collections.Generic;

internal static class BroadCastMessengerInternal
{
    public static void AddListener(int eventType, Delegate listener)
    {
        if (listener == null)
        {
            return;
        }

        List<Delegate> tempList;
        if (EventDic.TryGetValue(eventType, out tempList))
        {
            // Delegate equality compares target and method, so adding the same method of the same
            // object twice leaves one entry.
            if (tempList.Contains(listener))
            {
                return;
            }
            else
            {
                tempList.Add(listener);
            }
        }
        else
        {
            tempList = new List<Delegate>();
            tempList.Add(listener);
            EventDic.Add(eventType, tempList);
        }
    }

    public static void RemoveListener(int eventType, Delegate listener)
    {
        if (listener == null)
        {
            return;
        }

        List<Delegate> tempList;
        if (EventDic.TryGetValue(eventType, out tempList))
        {
            tempList.Remove(listener);
            // Removing the last listener drops the id, so a later AddListener starts a fresh list;
            // removing an absent listener changes nothing.
            if (tempList.Count <= 0)
            {
                EventDic.Remove(eventType);
            }
        }
    }

    public static Dictionary<int, List<Delegate>> EventDic = new Dictionary<int, List<Delegate>>();
}
