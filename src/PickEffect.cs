/*
 * Keeps one good and one bad marker effect and shows at most one at a time, moving the unused one
 * far away to (1000,1000,1000). Init loads both prefabs and parks them there. AttachPickEffect
 * records which object and unique number the shown marker belongs to, and CheckAttachPickEffect
 * parks both markers again when that recorded object is reported.
 */
using UnityEngine;

public class PickEffect
{
    /// <summary>
    /// Together with UniqueNumber, identifies the marked object; the pair 0 and 0 is also the
    /// initial state.
    /// </summary>
    int ObjectIndex;             // Index 값은 0~5 이며 0이 본인 
    int UniqueNumber;
    GameObject[] EffPick;        //My Effect Picking
    

    public PickEffect() {
        Init();
    }

    public void Init() {
        ObjectIndex = 0;
        UniqueNumber = 0;
        EffPick = new GameObject[2];
        
        string prefabPath_Good = string.Empty;
        string prefabPath_Bad = string.Empty;

        // Bundle mode loads by bare prefab name; otherwise the effects come from the PICKING
        // folder.
        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE) {
            prefabPath_Good = "GoodPick";
            prefabPath_Bad = "BadPick";
        } else {
            prefabPath_Good = "PICKING/GoodPick";
            prefabPath_Bad = "PICKING/BadPick";
        }

        EffPick[0] = AssetLoad.CreateCommonEffect(prefabPath_Good);
        EffPick[1] = AssetLoad.CreateCommonEffect(prefabPath_Bad);

        AttachPickEffect(0);
    }

    /// <summary>
    /// pickType 0 parks both markers, 1 attaches the good marker to target and 2 the bad one; any
    /// other value changes nothing. For example, (2, 3, 17, enemy) stores 3 and 17 and attaches the
    /// bad marker.
    /// </summary>
    public void AttachPickEffect(int pickType , int objIndex = 0, int uniqueNumber = 0 , GameObject target = null)
    {
        switch (pickType)
        {
            case 0:
                UtilitySetting.SetTransformPosObj(EffPick[0], new Vector3(1000.0f, 1000.0f, 1000.0f), new Quaternion(0.0f, 0.0f, 0.0f, 0.0f));
                UtilitySetting.SetTransformPosObj(EffPick[1], new Vector3(1000.0f, 1000.0f, 1000.0f), new Quaternion(0.0f, 0.0f, 0.0f, 0.0f));
                break;
            case 1:
                ObjectIndex = objIndex;
                UniqueNumber = uniqueNumber;
                UtilitySetting.SetTransformPosObj(EffPick[1], new Vector3(1000.0f, 1000.0f, 1000.0f), new Quaternion(0.0f, 0.0f, 0.0f, 0.0f));
                UtilitySetting.AttachObj(EffPick[0], target);
                break;
            case 2:
                ObjectIndex = objIndex;
                UniqueNumber = uniqueNumber;
                UtilitySetting.SetTransformPosObj(EffPick[0], new Vector3(1000.0f, 1000.0f, 1000.0f), new Quaternion(0.0f, 0.0f, 0.0f, 0.0f));
                UtilitySetting.AttachObj(EffPick[1], target);
                break;
        }
    }

    public void CheckAttachPickEffect(int ObjIndex , int unique)
    {
        // Acts only when the global avatar name matches the first player's avatar name.
        if (!S01_GLOBAL_OBJECT.Instance.mG_OBJECT_FOR_AVATAR.mAvatarName.Equals(InGameManager.Instance.Players[0].AvatarInfo.mAvatarName)) {
            return;
        }

        if (ObjectIndex == ObjIndex && UniqueNumber == unique)
        {
            AttachPickEffect(0);
        }

        // Also parks both markers when the stored pair is 0 and 0; parking never clears the stored
        // pair.
        if (ObjectIndex == 0 && UniqueNumber == 0)
        {
            AttachPickEffect(0);
        }
    }

}
