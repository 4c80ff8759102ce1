/*
 * Tracks open UI objects per UI type in UIManager's DicUIStack and renumbers their Depth values
 * whenever one is removed. Add ignores a type that is already present; Remove drops the type and
 * reorders the rest.
 */
using UnityEngine;
using System.Text;
using System.Linq;

public static class UI_Prefab_Pool_Manager
{
    /// <summary>
    /// 해당 UI가 생성했을 때 Pool에 추가
    /// </summary>
    public static void Add(GlobalEnumList.UI_TYPE eType, GameObject go)
    {
        if (!UIManager.Instance.DicUIStack.ContainsKey(eType))
        {
            UIManager.Instance.DicUIStack.Add(eType, go);
        }
        else
        {
            Debug.Log("Already UI Type");
        }
    }

    /// <summary>
    /// 해당 UI가 close 되었을 경우 Dic에서 삭제
    /// </summary>
    public static void Remove(GlobalEnumList.UI_TYPE eType)
    {
        // Only a type that is present triggers the depth renumbering; a missing type only logs.
        if (UIManager.Instance.DicUIStack.ContainsKey(eType))
        {
            UIManager.Instance.DicUIStack.Remove(eType);
            DepthSort();
        }
        else
        {
            Debug.Log("Not Found UI Type");
        }
    }

    /// <summary>
    /// 각 Dialog에 Depth Value를 부여하기 위한 메서드
    /// </summary>
    static int AsSignDepth()
    {
        // Returns two above the last entry's depth; LINQ Last throws if the dictionary is empty.
        return UIManager.Instance.DicUIStack.Last().Value.GetComponent<UIPrefabInfo>().Depth + 2;
    }

    static void DepthSort()
    {
        // Depths double per entry in enumeration order: 2, 4, 8, 16. Sorting by them then rebuilds
        // the dictionary in that same order.
        int depthValue = 2;
        foreach(var item in UIManager.Instance.DicUIStack)
        {
            item.Value.GetComponent<UIPrefabInfo>().Depth = depthValue;
            depthValue += depthValue;
        }
        var SortDic = UIManager.Instance.DicUIStack.OrderBy(x => x.Value.GetComponent<UIPrefabInfo>().Depth);
        UIManager.Instance.DicUIStack = SortDic.Select(x => new { Key = x.Key, Value = x.Value })
                           .ToDictionary(x => x.Key, x => x.Value);
    }

    public static void CreateUI(string basePath, string name)
    {
        StringBuilder sb = new StringBuilder();

        sb.Append(UI_Utils.ResourcePathCheck(basePath));
        sb.Append(name);

        UnityEngine.MonoBehaviour createUI = UI_Utils.CreateUI<MonoBehaviour>("Temp", "page");
    }
}
