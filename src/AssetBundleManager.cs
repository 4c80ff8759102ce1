using UnityEngine;

/// <summary>
/// Keeps the asset bundle settings for the whole run. Bundles are fetched one by one on first use
/// by AssetLoad (Find*Bundle), which stores them in the slot arrays of S01_GLOBAL_OBJECT; this
/// object makes the general slot array those lookups walk.
/// </summary>
public class AssetBundleManager : MonoBehaviour
{
    //--- General bundles: uiprefab, data_csv, bgm, extrasound, hitsound, common_effect, dropitems,
    //--- extraeffect, spiritualbeing (9), and skin, motion, effect and sound for each of the
    //--- 3 tribes x 2 genders (24).
    public const int            MAX_ASSETBUNDLE_NUM                 = 33;
    //--------------------------------------------------------------------------------------------------------
    public bool                 ASSETBUNDLE_MODE                    = true;                 //--- true: assets come from bundles (or Resources when a bundle lacks them)
    public bool                 GOOGLE_LOGIN_CHECK                  = false;                //--- true: platform account login, false: ID/PASSWORD login
    public bool                 mState;                                                     //--- true: download held until the terms are accepted
    //--------------------------------------------------------------------------------------------------------
    private static AssetBundleManager
                                mInstance = null;

    public static AssetBundleManager Instance
    {
        get
        {
            if(mInstance != null)
                return mInstance;
            //..
            GameObject tObject = new GameObject("ASSETBUNDLE_MANAGER");
            mInstance = tObject.AddComponent(typeof(AssetBundleManager)) as AssetBundleManager;
            DontDestroyOnLoad(mInstance);
            //..
            return mInstance;
        }
    }

    void Awake()
    {
        mInstance = this;
        //--- Nothing is downloaded before the user accepts the terms (GameUseServicePanel.StartDownLoad).
        mState = PlayerPrefs.GetInt("GameUseServicePanel") <= 0;
        //--- Slots for the general bundles; FindBundle reads Length before any download.
        S01_GLOBAL_OBJECT.Instance.AssetBundles = new AssetBundle[MAX_ASSETBUNDLE_NUM];
    }
}
