/*
 * Spreads character model loading over frames. AddPC queues a PlayerActor once. Each Update calls
 * LoadModel on the queued actors in order, dropping any that report done or have become null. It
 * stops for that frame once more than 0.02 seconds (20 ms) have passed since the loop began.
 */
using System.Collections.Generic;
using UnityEngine;

public class PCLoadManager : MonoBehaviour
{
    private static PCLoadManager mInstance;
    private List<PlayerActor> mPendingList = new List<PlayerActor>();

    public static PCLoadManager Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = (PCLoadManager)FindObjectOfType(typeof (PCLoadManager));
                if (mInstance == null)
                {
                    var obj = new GameObject("PCLoadManager");
                    mInstance = obj.AddComponent<PCLoadManager>();
                }
            }
            return mInstance;
        }
    }

    public static bool IsValid()
    {
        return (mInstance != null);
    }

    public static void ExplicitInit()
    {
        Instance.Foo();
    }

    void Foo()
    {
    }

    void Update()
    {
        if (mPendingList.Count > 0)
        {
            LoadPendingPC();
        }
    }

    public void AddPC(PlayerActor pa)
    {
		if (pa == null)
		{
			return;
		}

        // Keeps one entry per actor, so adding an actor twice does not give it two load steps per
        // frame.
        if (!mPendingList.Contains(pa))
        {
            mPendingList.Add(pa);
        }
    }

    private void LoadPendingPC()
    {
        float prevRealtime = Time.realtimeSinceStartup;

        for (int i = 0; i < mPendingList.Count; ++i)
        {
            var pa = mPendingList[i];

            if (pa == null || pa.LoadModel())
            {
                mPendingList.RemoveAt(i);
                // Stepping i back makes the actor that shifted into this slot the next one
                // checked.
                --i;
            }
            else if (Time.realtimeSinceStartup - prevRealtime > 0.02f)
            {
                // The time check runs only after a LoadModel call that did not finish, so at least
                // one load step happens every frame even when that step alone takes longer than 20
                // ms.
                break;
            }
        }
    }
}
