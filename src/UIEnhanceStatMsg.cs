/*
 * Builds a chain of stat-change messages from ListStr. Awake spawns the first message at the
 * origin. When a message starts rising away, it broadcasts UICONTROLLER_CHANGE_STAT_NOTI, and
 * EnhanceCreate answers by spawning the next entry below and sliding it up. index is the shared
 * cursor into ListStr, and the chain stops at the last entry.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StatMsg
{
    public int Stat { get; set; }
    public int ChangeStat { get; set; }
}
public class UIEnhanceStatMsg : MonoBehaviour {

    public float DurationTime = 1.3f;

    /// <summary>
    /// Every entry reads as a rise of 100, because SetMsg receives ChangeStat-100 and ChangeStat.
    /// For example, (3000, 300) shows 3000 with ▲100.
    /// </summary>
    public List<StatMsg> ListStr = new List<StatMsg>
    {
        new StatMsg{Stat = 2000, ChangeStat = 200},
        new StatMsg{Stat = 3000, ChangeStat = 300},
        new StatMsg{Stat = 4000, ChangeStat = 400},
        new StatMsg{Stat = 5000, ChangeStat = 500},
    };

    public UIGrid grid;

    int index;
    void OnEnable()
    {
        BroadCastMessenger.AddListener(Broadcast.UICONTROLLER_CHANGE_STAT_NOTI, EnhanceCreate);
    }

    void OnDisable()
    {
        BroadCastMessenger.RemoveListener(Broadcast.UICONTROLLER_CHANGE_STAT_NOTI, EnhanceCreate);
    }
    void EnhanceCreate()
    {
        // With four entries the cursor stops at 3, so at most three messages follow the first.
        // index is never reset, so later broadcasts create nothing.
        if (index == ListStr.Count - 1)
            return;

        index += 1;

        string EnhanceMSGPath = string.Empty;
        //ASSETBUNDLE_MODE
        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE) EnhanceMSGPath = "EnhanceMsg";
        else EnhanceMSGPath = "UIPopUp/EnhanceMsg";

        GameObject obj = AssetLoad.CreateUIPrefabLoad(EnhanceMSGPath);
        obj.transform.parent = transform;

        // Starts 90 units below and tweens up to the origin. Once it finishes there, its own
        // MovePosition sees y >= 0 and continues the chain.
        obj.transform.localPosition = new Vector3(0, -90, 0);
        obj.transform.localRotation = Quaternion.identity;
        obj.transform.localScale = Vector3.one;


        UIEnhanceMsg msg = obj.GetComponent<UIEnhanceMsg>();
        msg.TweenP.from = obj.transform.localPosition;
        msg.TweenP.to = Vector3.zero;
        msg.TweenP.PlayForward();

        msg.SetMsg(ListStr[index].Stat, ListStr[index].ChangeStat-100, ListStr[index].ChangeStat);
    }

    void Awake()
    {
        StartCoroutine(CoSetStatList());
    }

    void GridRePosition()
    {
        grid.repositionNow = true;
    }

    IEnumerator CoSetStatList()
    {

        string EnhanceMSGPath = string.Empty;

        //ASSETBUNDLE_MODE
        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE) EnhanceMSGPath = "EnhanceMsg";
        else EnhanceMSGPath = "UIPopUp/EnhanceMsg";

        GameObject obj = AssetLoad.CreateUIPrefabLoad(EnhanceMSGPath);
        obj.transform.parent = transform;
        
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localRotation = Quaternion.identity;
        obj.transform.localScale = Vector3.one;


        UIEnhanceMsg msg = obj.GetComponent<UIEnhanceMsg>();
        // The tween is only configured here; it starts when MovePosition resets and plays it.
        msg.TweenP.from =new Vector3(0,0,0);
        msg.TweenP.to =new Vector3(0,85,0);
        
        msg.SetMsg(ListStr[index].Stat, ListStr[index].ChangeStat - 100, ListStr[index].ChangeStat);
        yield break;
    }

    // Update is called once per frame
    void Update ()
    {
        if(Input.GetKeyDown(KeyCode.L))
        {
            // Pressing L spawns another message for the current entry without advancing index.
            StartCoroutine(CoSetStatList());
        }
        else if(Input.GetKeyDown(KeyCode.K))
        {
            
        }
	}
}
