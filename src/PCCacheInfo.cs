/*
 * Tags a cached character object with the object index and unique number the cache looks it up by,
 * the time it was cached, and 15 equipment slots. Each slot holds an item id, its GameObject and a
 * validity flag. Invalidate clears every flag, Set turns one back on, and DestroyInvalidEquipItems
 * then destroys and clears each slot that is still invalid. A reused character therefore keeps the
 * equipment that is set again and drops the rest.
 */
using UnityEngine;

public class PCCacheInfo : MonoBehaviour
{
  public int ObjectIndex { get; private set; }
  public int UniqueNumber { get; private set; }
  public float CacheTime { get; set; }

  private EquipItemInfo[] mEquipItemInfos;

  void Awake()
  {
    // Slots 0–14 are created up front, so every index the accessors accept has an object.
    // Out-of-range indices are ignored, or give null from GetEquipItemInfo.
    mEquipItemInfos = new EquipItemInfo[15];
    for (int i = 0; i < mEquipItemInfos.Length; ++i)
    {
      mEquipItemInfos[i] = new EquipItemInfo();
    }

    // -1 is what the cache's id match sees until Init assigns real ids.
    ObjectIndex = -1;
    UniqueNumber = -1;
  }

  public void Init(int objIdx, int uniqueNo)
  {
    ObjectIndex = objIdx;
    UniqueNumber = uniqueNo;
  }

  public void ClearEquipItemInfo(int partIdx)
  {
    if (partIdx < 0 || partIdx >= mEquipItemInfos.Length)
    {
      return;
    }

    mEquipItemInfos[partIdx].Clear();
  }

  public void SetEquipItemInfo(int partIdx, int itemID, GameObject itemObj)
  {
    if (partIdx < 0 || partIdx >= mEquipItemInfos.Length)
    {
      return;
    }

    mEquipItemInfos[partIdx].Set(itemID, itemObj);
  }

  public EquipItemInfo GetEquipItemInfo(int partIdx)
  {
    if (partIdx < 0 || partIdx >= mEquipItemInfos.Length)
    {
      return null;
    }

    return mEquipItemInfos[partIdx];
  }

  public void Invalidate()
  {
    for (int idx = 0; idx < mEquipItemInfos.Length; ++idx)
    {
      mEquipItemInfos[idx].IsValid = false;
    }
  }

  public void DestroyInvalidEquipItems()
  {
    for (int idx = 0; idx < mEquipItemInfos.Length; ++idx)
    {
      EquipItemInfo ei = mEquipItemInfos[idx];
      if (ei.IsValid)
      {
        continue;
      }

      ei.ItemObj.SafeDestroy();
      ei.Clear();
    }
  }

  public class EquipItemInfo
  {
    public int ItemID = -1;
    public GameObject ItemObj;
    public bool IsValid;

    public void Clear()
    {
      ItemID = -1;
      ItemObj = null;
      IsValid = false;
    }

    public void Set(int itemID, GameObject itemObj)
    {
      ItemID = itemID;
      ItemObj = itemObj;
      IsValid = true;
    }
  }
}
