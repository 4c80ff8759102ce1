/*
 * Builds six object pools of character bodies when the component wakes, one for each tribe 1–3 and
 * gender 1–2, all under a child object named PC. For each pool it loads the body prefab and makes
 * sure the prefab has an Animation holding the preloaded clips and a TSPooledObject. It then
 * registers the prefab with TSObjectPool under the key tribe*1000+gender. Clips come through the
 * shared S03_DATA_OBJECT.Dic_ActorAni dictionary, so a clip loaded for one pool is reused later.
 * Instance finds or creates the component, and ExplicitInit only touches Instance, so Awake and
 * the pool setup run at that call.
 */
using UnityEngine;

public class InGameObjPool : MonoBehaviour
{
  private static InGameObjPool mInstance;

  public static InGameObjPool Instance
  {
    get
    {
      if (mInstance == null)
      {
        // A component already in the scene is used first; a new GameObject is made only when none
        // exists, and AddComponent runs Awake, which builds the pools.
        mInstance = (InGameObjPool)FindObjectOfType(typeof(InGameObjPool));
        if (mInstance == null)
        {
          var obj = new GameObject("InGameObjPool");
          mInstance = obj.AddComponent<InGameObjPool>();
        }
      }
      return mInstance;
    }
  }

  /// <summary>
  /// Tells whether Instance has already been resolved, without creating anything as the getter
  /// would.
  /// </summary>
  public static bool IsValid()
  {
    return (mInstance != null);
  }

  public static void ExplicitInit()
  {
    // Reading Instance is the whole effect: it finds or creates the component, and creation
    // triggers Awake and the pool setup.
    Instance.Foo();
  }

  void Foo()
  {
  }

  void Awake()
  {
    CreatePCObjPools();
  }

  void CreatePCObjPools()
  {
    var parentObj = new GameObject("PC");
    TSGlue.AttachChild(parentObj, gameObject);

    // Every pool gets the same sizes (allocation block 2, minimum 2, maximum 4, Ignore when
    // exceeded, culling on); only the culling speed differs, from 2.0 to 2.5.
    CreatePCObjPool(1, 1, parentObj, 2, 2, 4, TSObjectPool.EPoolExceededMode.Ignore, true, 2.0f);
    CreatePCObjPool(1, 2, parentObj, 2, 2, 4, TSObjectPool.EPoolExceededMode.Ignore, true, 2.1f);
    CreatePCObjPool(2, 1, parentObj, 2, 2, 4, TSObjectPool.EPoolExceededMode.Ignore, true, 2.2f);
    CreatePCObjPool(2, 2, parentObj, 2, 2, 4, TSObjectPool.EPoolExceededMode.Ignore, true, 2.3f);
    CreatePCObjPool(3, 1, parentObj, 2, 2, 4, TSObjectPool.EPoolExceededMode.Ignore, true, 2.4f);
    CreatePCObjPool(3, 2, parentObj, 2, 2, 4, TSObjectPool.EPoolExceededMode.Ignore, true, 2.5f);
  }

  void CreatePCObjPool
  (
    int tribe,
    int gender,
    GameObject parentObj,
    int allocBlockSize,
    int minPoolSize,
    int maxPoolSize,
    TSObjectPool.EPoolExceededMode poolExceededMode,
    bool autoCull,
    float cullingSpeed
  )
  {
    GameObject prefabObj = null;
    if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
    {
      prefabObj = AssetLoad.CharacterSkinLoad(tribe, gender, 0, 0);
    }
    else
    {
    }
    // A null prefab is logged with both ids padded to three digits (for example 002_001), and that
    // pair gets no pool while the other pairs are still built.
    if (prefabObj == null)
    {
      Debug.LogErrorFormat("InGameObjPool.CreatePCObjPool> Failed to load prefab({0:D3}_{1:D3})!!", tribe, gender);
      return;
    }

    // The components are added to the prefab itself, so every object the pool creates from it
    // carries the preloaded Animation and the TSPooledObject passed to NewPool.
    var prefabGo = prefabObj as GameObject;
    var anim = prefabGo.GetComponent<Animation>();
    if (anim == null)
    {
      anim = prefabGo.AddComponent<Animation>();
    }
    PreloadPoolObjAnim(anim, tribe, gender);

    var poolObj = prefabGo.GetComponent<TSPooledObject>();
    if (poolObj == null)
    {
      poolObj = prefabGo.AddComponent<TSPooledObject>();
    }

    // Example: tribe 3, gender 2 gives 3002. CHAR.loadSkeleton builds the same key to spawn from
    // these pools.
    int poolType = tribe * 1000 + gender;

    var poolRootObj = new GameObject( string.Format( "PC_{0:D3}_{1:D3}", tribe, gender ) );
    TSGlue.AttachChild(poolRootObj, parentObj);

    TSObjectPool.NewPool(poolRootObj, poolType, poolObj, allocBlockSize, minPoolSize, maxPoolSize, poolExceededMode, autoCull, cullingSpeed, true );
  }

  /// <summary>
  /// Adds each animation listed in S10_LOADING_LOGIC.prevLoadAnimIndex under a name such as A_007
  /// for index 7, skipping names already present and clips that fail to load.
  /// </summary>
  void PreloadPoolObjAnim(Animation anim, int tribe, int gender)
  {
    if (anim == null)
    {
      return;
    }

    for (int i = 0; i < S10_LOADING_LOGIC.prevLoadAnimIndex.Length; i++)
    {
      int prevAnimDataIdx = S10_LOADING_LOGIC.prevLoadAnimIndex[i];

      string keyName = string.Format("A_{0:D3}", prevAnimDataIdx);
      if (anim.GetClip(keyName) == null)
      {
        AnimationClip prevAnimClip = Get_CharacterAnimationClip(tribe, gender, prevAnimDataIdx);
        if (prevAnimClip != null)
        {
          anim.AddClip(prevAnimClip, keyName);
          prevAnimClip = anim.GetClip(keyName);
        }
      }
    }
  }

  AnimationClip Get_CharacterAnimationClip(int tTribe, int tGender, int tData)
  {
    int Key = UtilitySetting.Get_AnimationKey(tTribe, tGender, tData);
    // Each tribe/gender/animation key is loaded from the bundle at most once while it stays in
    // this shared dictionary.
    if (S03_DATA_OBJECT.Dic_ActorAni.ContainsKey(Key) == true)
    {
      return S03_DATA_OBJECT.Dic_ActorAni[Key];
    }
    else
    {
      AnimationClip new_ani = null;

      if (AssetBundleManager.Instance.ASSETBUNDLE_MODE != false)
      {
        // For tribe 1, gender 2 and animation 12, this asks bundle c_001_002_motion for asset
        // A_012.anim.
        string motionPath = string.Format("c_{0:D3}_{1:D3}_motion", tTribe, tGender);
        string animDataIdxStr = string.Format("A_{0:D3}.anim", tData);
        new_ani = AssetLoad.LoadAsset<AnimationClip>(motionPath, animDataIdxStr);
      }


      // Failed loads are not cached, so a later call tries the bundle again.
      if (new_ani != null)
      {
        S03_DATA_OBJECT.Dic_ActorAni.Add(Key, new_ani);
      }

      return new_ani;
    }
  }
}
