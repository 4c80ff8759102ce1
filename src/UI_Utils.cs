/*
 * Shared UI helpers. They resolve a prefab folder from a partial path, load and instantiate
 * prefabs from Resources, parent objects with reset local transforms, get or add components, and
 * test strings for non-Latin letters or special symbols. CreateUI builds its load path through
 * ResourcePathCheck; the parent overload then hands the new transform to AttachUI.
 */
using UnityEngine;
using System;
using System.Text;
using System.Globalization;
using System.Text.RegularExpressions;

public static class UI_Utils
{
    /// <summary>
    /// ResourcePathCheck returns the first entry that contains the given text, so order matters:
    /// "Prefab/UI/" comes first and wins for any text it contains, such as "UI".
    /// </summary>
    public static string[] ResourcePath = {
                                                "Prefab/UI/",               //Basic
                                                "Prefab/UI/Main/",          //Main
                                                "Prefab/UI/Sub/",           //Sub
                                                "Prefab/UI/Temp/"           //Temp
                                          };

    public static string[] ResourceItemAtlas = {
                                                    "Atlas/ItemIcon_1",     //무기 
                                                    "Atlas/ItemIcon_2",     //방어구 
                                                    "Atlas/ItemIcon_3",     //기타 1
                                                    "Atlas/ItemIcon_4",     //기타 2(악세서리)
                                               };

    #region UI PorPefab and Attach Method ----------
    public static T CreateUI<T>(string basePath, string prefabName) where T : Component
    {
        StringBuilder sb = new StringBuilder();

        sb.Append(ResourcePathCheck(basePath));
        sb.Append(prefabName);

        // The load path is the folder plus the prefab name; for example, "Main" and "Shop" give
        // "Prefab/UI/Main/Shop". A failed load yields null, and Instantiate then throws.
        GameObject prefab = Resources.Load(sb.ToString()) as GameObject;

        UnityEngine.Object obj = UnityEngine.Object.Instantiate(prefab);

        return (obj as GameObject).GetComponent<T>();
    }

    public static T CreateUI<T>(string basePath, string prefabName, Transform parent) where T : Component
    {
        StringBuilder sb = new StringBuilder();

        sb.Append(ResourcePathCheck(basePath));
        sb.Append(prefabName);

        GameObject prefab = Resources.Load(sb.ToString()) as GameObject;

        UnityEngine.Object obj = UnityEngine.Object.Instantiate(prefab);

        // The object is parented before GetComponent runs; AttachUI zeroes its local position and
        // rotation and sets a unit scale.
        AttachUI(parent, (obj as GameObject).transform);

        return (obj as GameObject).GetComponent<T>();
    }

    public static string ResourcePathCheck(string basePath)
    {
        // Array.Find returns null when no entry matches; StringBuilder.Append then adds nothing,
        // so the load path is just the prefab name.
        return Array.Find(ResourcePath, (x) => { return x.Contains(basePath); });
    }

    static T AttachUI<T>(UnityEngine.Object obj) where T : class
    {
        // Returns the object cast to T only when it is a GameObject or Transform; anything else
        // gives null.
        if (obj is GameObject)
            return obj as T;

        if (obj is Transform)
            return obj as T;

        return null;
    }

    static void AttachUI(Transform p, Transform c)
    {
        // Assigning parent keeps the world pose, so the local resets that follow are needed to
        // snap the child to the parent's origin.
        c.parent = p;
        c.localPosition = Vector3.zero;
        c.localRotation = Quaternion.identity;
        c.localScale = Vector3.one;
    }

    static void AttachUI(GameObject p, GameObject c)
    {
        c.transform.parent = p.transform;
        c.transform.localPosition = Vector3.zero;
        c.transform.localRotation = Quaternion.identity;
        c.transform.localScale = Vector3.one;
    }

    public static void AttachUI(UnityEngine.Object pObj, UnityEngine.Object cObj)
    {
        // Handles all four GameObject and Transform pairings the same way; any other object type
        // is ignored.
        if (pObj is GameObject)
        {
            GameObject p = pObj as GameObject;

            if (cObj is GameObject)
                AttachUI(p, cObj as GameObject);
            else if (cObj is Transform)
            {
                Transform c = cObj as Transform;
                c.parent = p.transform;
                c.localPosition = Vector3.zero;
                c.localRotation = Quaternion.identity;
                c.localScale = Vector3.one;
            }
        }
        else if (pObj is Transform)
        {
            Transform p = pObj as Transform;

            if (cObj is Transform)
                AttachUI(p, cObj as Transform);
            else if (cObj is GameObject)
            {
                GameObject c = cObj as GameObject;
                c.transform.parent = p;
                c.transform.localPosition = Vector3.zero;
                c.transform.localRotation = Quaternion.identity;
                c.transform.localScale = Vector3.one;
            }
        }
    }
    #endregion ------------------




    #region Find Component and Attach Only to Component ----------
    public static T UIGetComponent<T>(GameObject go) where T : Component
    {
        // Get-or-add: an existing component is reused, so repeated calls never add duplicates.
        T component = go.GetComponent<T>();

        if (null == component)
        {
            component = go.AddComponent<T>();
        }

        return component;
    }

    public static string UIGetComponentName<T>(GameObject go) where T : Component
    {
        // A null GameObject yields a fixed placeholder text instead of a type name.
        if (null == go)
            return "Null Component";

        return new string(go.GetComponent<T>().GetType().Name.ToCharArray());
    }
    #endregion -----------------------------------------------------
    #region String Language Check Method ----------
    public static bool IsContainKorLangauge(string text)
    {
        char[] charValue = text.ToCharArray();

        foreach (char temp in charValue)
        {
            // OtherLetter covers Hangul but also CJK ideographs and kana, so the method returns
            // true for any of them; Latin letters, digits and spaces return false.
            if (char.GetUnicodeCategory(temp) == UnicodeCategory.OtherLetter)
                return true;
        }
        return false;
    }
    public static bool CheckingSpecialText(string text)
    {
        // Returns true when the text holds at least one character from this class; the regex is
        // rebuilt on every call.
        string check = @"[~!@\#$%^&*\()\=+|\\/:;?""<>']";
        Regex regex = new Regex(check);

        return regex.IsMatch(text);
    }
    #endregion
}
