/*
 * Keeps character objects that are out of use so they can be handed back instead of rebuilt.
 * DespawnPCObject appends a character at the end, hides it and stamps the time. SpawnPCObject
 * looks for a matching object index and unique number, shows the object again and takes it out of
 * the list. Because entries are only appended, the list runs from oldest to newest cache time, so
 * both the size limit and the timed cleanup remove from the front. Cleanup runs every 10 seconds
 * and destroys entries cached for 180 seconds or more.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 인게임 PC 오브젝트의 캐싱을 관리해 주는 매니저
/// </summary>
public class PCCacheManager : MonoBehaviour
{
  private static PCCacheManager mInstance;
  private List<PCCacheInfo> mPCCIList = new List<PCCacheInfo>();

  private const int MAX_CACHE_SIZE = 40;
  private const float OLD_PC_TIME_TH = 180.0f;
  private const float DESTROY_OLD_PC_INTERVAL = 10.0f;

  public static PCCacheManager Instance
  {
    get
    {
      if (mInstance == null)
      {
        mInstance = (PCCacheManager)FindObjectOfType(typeof (PCCacheManager));
        if (mInstance == null)
        {
          var obj = new GameObject("PCCacheManager");
          mInstance = obj.AddComponent<PCCacheManager>();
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

  void Awake()
  {
    // First runs 10 seconds after Awake, then every 10 seconds. The method is looked up by this
    // string, so renaming DestroyOldPCObject needs the string changed too.
    InvokeRepeating("DestroyOldPCObject", DESTROY_OLD_PC_INTERVAL, DESTROY_OLD_PC_INTERVAL);

  }

  /// <summary>
  /// Hides without deactivating: the object is moved far from the origin and every renderer under
  /// it is switched off, and val true reverses both.
  /// </summary>
  void ActivatePCObject(GameObject go, bool val)
  {
    if (go == null)
    {
      return;
    }

    // don't move back!!!!
    go.transform.localPosition = val ? Vector3.zero : new Vector3(-99999.0f, -99999.0f, -99999.0f);

    // actual disable
    var renderers = go.GetComponentsInChildren<Renderer>();
    if (renderers != null)
    {
      foreach (var r in renderers)
      {
        r.enabled = val;
      }
    }
  }

  /// <summary>
  /// pc 오브젝트를 조회, 찾으면 그걸 넘겨주고, 없으면 null을 넘겨준다.
  /// </summary>
  public GameObject SpawnPCObject(int objectIdx, int uniqueNo)
  {
    // 가장 최근에 저장된 cache가 가장 오랫동안 쓰이지 않았을 가능성이 높으니
    // 오브젝트의 양쪽 끝중 어느쪽에서 탐색을 시작해도 되나,
    // 탐색 결과 캐시가 리스트에서 이동하는 방법은
    // 일관성을 갖도록 리스트의 뒤에서 앞으로 탐색해 보기로 한다.
    // (캐시 오브젝트를 리스트 앞쪽으로 옮기지 않으므로, 시간이 지나면 한쪽에 캐시가 몰리는 현상은 없을 것으로 예상함)
    for (int i = mPCCIList.Count - 1; i >= 0; --i)
    {
      // Destroyed Unity objects compare equal to null, so dead entries are dropped during the
      // scan. Going backwards keeps RemoveAt from shifting entries not yet visited.
      PCCacheInfo ci = mPCCIList[i];
      if (ci == null)
      {
        mPCCIList.RemoveAt(i);
      }
      else if (ci.ObjectIndex == objectIdx && ci.UniqueNumber == uniqueNo)
      {
        // Only a match on both ids is reused. The object is shown again at local zero and leaves
        // the cache, so the caller now holds it.
        var obj = ci.gameObject;

        // 캐시에서 오브젝트 찾으니 캐시에서 지우기
        ActivatePCObject(obj, true);
        mPCCIList.RemoveAt(i);

        return obj;
      }
    }

    // nothing found
    return null;
  }

  /// <summary>
  /// pc 오브젝트를 사용했을 때, 나중에 thrashing를 줄이기 위해 cache의 뒤쪽으로 보냄
  /// </summary>
  public void DespawnPCObject(GameObject go)
  {
    if (go == null)
    {
      return;
    }

    var ci = go.GetComponent<PCCacheInfo>();
    if (ci != null)
    {
      // Trims from the oldest end down to 40 before appending, so the list holds at most 41 after
      // the append. Live front entries are destroyed and null ones are just removed.
      while (mPCCIList.Count > MAX_CACHE_SIZE)
      {
        var removeObj = mPCCIList[0];
        if (removeObj != null)
        {
          DestroyPCObjectInner(removeObj);
        }
        mPCCIList.RemoveAt(0);
      }

      // Appending keeps cache times in ascending order, which lets DestroyOldPCObject stop at the
      // first young entry.
      mPCCIList.Add(ci);
      ci.transform.parent = this.transform;

      // invalidate
      ci.Invalidate();
      ActivatePCObject(ci.gameObject, false);
      // Real time is used, so the 180-second age is not scaled by Time.timeScale.
      ci.CacheTime = Time.realtimeSinceStartup;
    }
    else
    {
      // An object without PCCacheInfo could never be matched by SpawnPCObject, so it is destroyed
      // at once.
      go.SafeDestroy();
    }
  }

  /// <summary>
  /// 일정 시간 이상 생존한 PC 캐시 오브젝트를 지운다
  /// </summary>
  private void DestroyOldPCObject()
  {
    // Example: now is 400 s and the front entry was cached at 250 s, so it is 150 s old. That is
    // under 180, so the loop stops there, and every entry behind it is newer.
    float now = Time.realtimeSinceStartup;
    while (mPCCIList.Count > 0)
    {
      var ci = mPCCIList[0];
      if (ci == null)
      {
        mPCCIList.RemoveAt(0);
      }
      else if (now - ci.CacheTime < OLD_PC_TIME_TH)
      {
        break;
      }
      else
      {
        DestroyPCObjectInner(ci);
        mPCCIList.RemoveAt(0);
      }
    }
  }

  /// <summary>
  /// pc 오브젝트의 진짜 shutdown
  /// </summary>
  private void DestroyPCObjectInner(PCCacheInfo ci)
  {
    if (ci == null)
    {
      return;
    }

    // despawn equip items
    var equipInfo = ci.GetEquipItemInfo(14);
    // Only the item in slot 14 is given back to TSObjectPool. Its renderers are turned back on
    // first, because ActivatePCObject may have switched them off, and the pool would otherwise
    // hold it invisible.
    if (equipInfo != null && equipInfo.ItemObj != null)
    {
      // enable all renderers
      var renderers = equipInfo.ItemObj.GetComponentsInChildren<Renderer>();
      if (renderers != null)
      {
        foreach (var r in renderers)
        {
          r.enabled = true;
        }
      }

      TSObjectPool.DespawnObject(equipInfo.ItemObj);
    }

    // destroy the gemeobject
    ci.gameObject.SafeDestroy();
  }
}
