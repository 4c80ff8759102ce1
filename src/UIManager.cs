/*
 * Keeps one UIManager that survives scene loads, creating it on first access if none is in the
 * scene. On Start it builds three bare GameObjects, each carrying a UIPrefabInfo with a depth, and
 * registers them with UI_Prefab_Pool_Manager under three UI types. HP and MP store the value in
 * their field before passing it to SetHP or SetMP. DicUIStack maps UI types to objects, and
 * SetText logs each object's UIPrefabInfo depth.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIManager : MonoBehaviour
{
    #region &. Define LocalVariable 
    private int hp;
    private int mp;
    #endregion

    #region &. Define LocalStaticVariable 
    private static UIManager _Instance = null;

    public static UIManager Instance
    {
        get
        {
            // The first access searches the scene for an existing UIManager. If none is found, it
            // creates a GameObject named "UIManager" with the component attached. Either result is
            // marked DontDestroyOnLoad so it outlives scene changes, and later calls return the
            // cached reference.
            if (_Instance == null)
            {
                _Instance = FindObjectOfType(typeof(UIManager)) as UIManager;
                if (_Instance == null)
                {
                    GameObject instanceObject = new GameObject();
                    instanceObject.name = "UIManager";
                    _Instance = instanceObject.AddComponent<UIManager>();
                }
                DontDestroyOnLoad(_Instance.gameObject);
            }
            return _Instance;
        }
    }

    #endregion

    #region &. Define Prop
    public int HP
    {
        get
        {
            return hp;
        }
        set
        {
            // The assignment runs first, so hp already holds the new value when SetHP gets that
            // same value, and reading HP right away returns it.
            SetHP(hp = value);
        }
    }

    public int MP
    {
        get
        {
            return mp;
        }
        set
        {
            // Works like HP: mp is updated first, then SetMP receives the same value.
            SetMP(mp = value);
        }
    }
    #endregion

    public Dictionary<GlobalEnumList.UI_TYPE, GameObject> DicUIStack = new Dictionary<GlobalEnumList.UI_TYPE, GameObject>();

    #region &. Define DynamicSetting Function
    
    public void SetHP(int hp)
    {
    }
    public void SetMP(int mp)
    {
    }
    public void SetGameMoney(int gameMoney)
    {
    }
    public void SetCashMoney(int cashMoney)
    {
    }
    #endregion

    #region &. Define ObjectBase Callback Function
    /// <summary>
    /// Depths do not follow registration order. temp (depth 2) goes to E_BUNDLE_PATCH, temp1 (depth
    /// 4) to E_CHANNEL, and temp2 (depth 6) to E_CHARACTER_DETAIL_INFO.
    /// </summary>
    public void Start()
    {
        GameObject temp = new GameObject();
        temp.AddComponent<UIPrefabInfo>();
        temp.GetComponent<UIPrefabInfo>().Depth = 2;

        GameObject temp1 = new GameObject();
        temp1.AddComponent<UIPrefabInfo>();
        temp1.GetComponent<UIPrefabInfo>().Depth = 4;

        GameObject temp2 = new GameObject();
        temp2.AddComponent<UIPrefabInfo>();
        temp2.GetComponent<UIPrefabInfo>().Depth = 6;

        UI_Prefab_Pool_Manager.Add(GlobalEnumList.UI_TYPE.E_CHARACTER_DETAIL_INFO, temp2);
        UI_Prefab_Pool_Manager.Add(GlobalEnumList.UI_TYPE.E_BUNDLE_PATCH, temp);
        UI_Prefab_Pool_Manager.Add(GlobalEnumList.UI_TYPE.E_CHANNEL, temp1);
    }

    void SetText()
    {
        foreach(KeyValuePair<GlobalEnumList.UI_TYPE, GameObject> pair in DicUIStack)
        {
            // Each value in DicUIStack must carry a UIPrefabInfo, or the Depth access throws a
            // NullReferenceException.
            Debug.Log("Depth : " + pair.Value.GetComponent<UIPrefabInfo>().Depth);
        }
    }

    void Update()
    {
    }
    #endregion
}
