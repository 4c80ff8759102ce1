/*
 * Builds one random test character. It makes a root named CHAR_ plus its index, turned 180
 * degrees, with a MODEL child holding a skeleton taken from the tribe/gender pool or created
 * directly. LoadModel then adds one equipment part per call through a small state machine and
 * returns true once nothing is left. Each part is merged by rebinding its skinned meshes to the
 * skeleton's bones by name. The skeleton plays a random clip, and UpdateModelAni adds
 * Time.deltaTime on each call and picks another clip once the current clip's length has elapsed.
 */
using UnityEngine;

public class CHAR
{
  public GameObject _CHAR;
  public GameObject _MODEL;
  public GameObject _skeleton;
  private int _charTribe;
  private int _charGender;
  private int _charWeapon;
  private int _currPlayedAniIndex;
  private float _deltaAniTime;
  private int _loadingState;

  public CHAR(int index, PerformanceSceneRoot psr, Transform RootTrans, Vector3 pos)
  {
    _CHAR = new GameObject();
    _CHAR.name = "CHAR_" + index;

    if (null != RootTrans)
    {
      Transform _tr = _CHAR.transform;
      _tr.parent = RootTrans;
      _tr.localPosition = pos;
      _tr.localScale = Vector3.one;
      _tr.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
    }

    // Integer Random.Range excludes the upper bound, so tribe and weapon are 1–3 and gender is
    // 1–2.
    _charTribe = Random.Range(1, 4);
    _charGender = Random.Range(1, 3);
    _charWeapon = Random.Range(1, 4);
    _loadingState = 0;

    _MODEL = new GameObject("MODEL");
    Transform _MODEL_tr = _MODEL.transform;
    _MODEL_tr.parent = _CHAR.transform;
    _MODEL_tr.localPosition = Vector3.zero;
    _MODEL_tr.localRotation = Quaternion.identity;

    _loadingState = 0;

    loadSkeleton();

    psr.LoadChar(this);

    // Animation starts on the bare skeleton; parts added later are bound to its bones and move
    // with it.
    playCharAnim();
  }

  /// <summary>
  /// One step per call: 0 face, 1 hair, then, with even odds, either body, leg and cape (states
  /// 3–5) or a costume (state 6). Both paths meet at the weapon, then decoration, and state 8
  /// returns true. The body path needs 8 calls to return true and the costume path 6.
  /// </summary>
  public bool LoadModel()
  {
    switch (_loadingState)
    {
    case 0: _loadingState = 1; loadFace(); return false;
    case 1: _loadingState = 2; loadHair(); return false;
    case 2:
      if (Random.value > 0.5f)
      {
        _loadingState = 3;
        loadBody();
      }
      else
      {
        _loadingState = 6;
        loadCostume();
      }
      return false;
    case 3: _loadingState = 4; loadLeg(); return false;
    case 4: _loadingState = 5; loadCape(); return false;
    case 5: case 6: _loadingState = 7; loadWeapon(); return false;
    case 7: _loadingState = 8; loadDECO_1(); return false;
    default: return true;
    }
  }

  private void loadSkeleton()
  {
    // Uses the same key as the pools InGameObjPool builds, for example 2002 for tribe 2, gender 2.
    // When the pool gives nothing, the body is created directly by the asset loader.
    int key = _charTribe * 1000 + _charGender;
    var pooledObj = TSObjectPool.SpawnObject(key);
    if (pooledObj != null)
    {
      _skeleton = pooledObj.gameObject;
    }
    else
    {
      _skeleton = AssetLoad.CreateCharacterSkinLoad(_charTribe, _charGender, 0, 0);
    }

    Transform _skeleton_tr = _skeleton.transform;
    _skeleton_tr.parent = _MODEL.transform;
    _skeleton_tr.localPosition = Vector3.zero;
    _skeleton_tr.localRotation = Quaternion.identity;
  }

  private void loadHair()
  {
    loadPart(1, Random.Range(1, 8));
  }

  private void loadFace()
  {
    loadPart(2, Random.Range(1, 4));
  }

  private void loadBody()
  {
    int[] working = new int[] { 0, 1, 5, 14, 16, 17, 21, 22, 23, 24, 25, 26, 27 };
    // Random.Range(0, 13) can pick any of the 13 listed indices.
    loadPart(3, working[Random.Range(0, 13)]);
  }

  private void loadLeg()
  {
    int[] working = new int[] { 0, 1, 5, 14, 16, 17, 21, 22, 23, 24, 25, 26, 27 };
    loadPart(4, working[Random.Range(0, 13)]);
  }

  private void loadWeapon()
  {
    int[] working = null;
    // Weapon type 1, 2 or 3 selects part 5, 6 or 7. For type 3 the index list depends on the
    // tribe. Every list has 12 entries, matching Range(0, 12).
    switch (_charWeapon)
    {
    case 1:
      working = new int[] { 1, 5, 14, 16, 17, 21, 22, 23, 24, 25, 26, 27 };
      loadPart(5, working[Random.Range(0, 12)]);
      break;
    case 2:
      working = new int[] { 1, 5, 14, 16, 17, 21, 22, 23, 24, 25, 26, 27 };
      loadPart(6, working[Random.Range(0, 12)]);
      break;
    case 3:
      switch (_charTribe)
      {
      case 1: working = new int[] { 14, 15, 16, 17, 18, 21, 22, 23, 24, 25, 26, 27 }; break;
      case 2: working = new int[] { 1, 5, 14, 16, 17, 21, 22, 23, 24, 25, 26, 27 }; break;
      case 3: working = new int[] { 1, 5, 14, 16, 17, 21, 22, 23, 24, 25, 26, 27 }; break;
      }
      loadPart(7, working[Random.Range(0, 12)]);
      break;
    }
  }

  private void loadCape()
  {
    loadPart(10, Random.Range(1, 15));
  }

  private void loadDECO_1()
  {
    loadPart(15, Random.Range(1, 8));
  }

  private void loadCostume()
  {
    loadPart(16, Random.Range(1, 4));
  }

  /// <summary>
  /// Takes over an equipment object: its skinned meshes are rebound to dstObj's bones, and its
  /// other children are removed except LOD groups. The object is then placed at zero under
  /// parentObj, and its own Animation is deleted so only the skeleton's Animation drives the bones.
  /// </summary>
  private void AddLimb(GameObject srcObj, GameObject dstObj, GameObject parentObj)
  {
    if (srcObj == null || dstObj == null)
    {
      return;
    }

    AddLimbSub(srcObj, dstObj);

    Transform tr = srcObj.transform;
    tr.parent = parentObj.transform;
    tr.localPosition = Vector3.zero;
    tr.localRotation = Quaternion.identity;

    Animation anim = srcObj.GetComponent<Animation>();
    if (anim != null)
    {
      Object.Destroy(anim);
    }
  }

  private void AddLimbSub(GameObject srcObj, GameObject dstObj)
  {
    if (srcObj == null || dstObj == null)
    {
      return;
    }

    Transform srcTr = srcObj.transform;
    int childCount = srcTr.childCount;
    // Walks the children from last to first, so removing one does not shift the indices still to
    // be visited.
    for (int idx = childCount - 1; idx >= 0; --idx)
    {
      Transform tr = srcTr.GetChild(idx);

      // skinned mesh renderer(장비 아이템 등)
      SkinnedMeshRenderer renderer = tr.GetComponent<SkinnedMeshRenderer>();
      if (renderer != null)
      {
        // 아래 함수에서 bone을 찾으려면, 본의 GameObject가 이미 붙어있어야 하므로, 본은 항상 먼저 붙인다. 즉, 다음 줄은 항상 위치해야 한다.
        ProcessBonedObject(renderer, dstObj);
      }
      else
      {
        // LODGroup일 경우, LOD를 다 따로 붙여서 PC 메쉬 수가 커지게 되어 이 경우에도, 스켈레톤 오브젝트 내부(여기선 두더지손 등)를 검색하도록 한다
        LODGroup lodGroup = tr.GetComponent<LODGroup>();
        if (lodGroup != null)
        {
          AddLimbSub(lodGroup.gameObject, dstObj);
        }
        else
        {
          tr.gameObject.SafeDestroy();
        }
      }
    }
  }

  // AddLimbSub 에만 쓰이나, 그래도 찾기 쉽도록 별도의 함수로 구현한다
  private void ProcessBonedObject(SkinnedMeshRenderer renderer, GameObject dstObj)
  {
    // bone을 바꿔서, 스킨이 애니메이션을 따라 변하도록
    Transform[] bones = renderer.bones;
    for (int idx = 0; idx < bones.Length; ++idx)
    {
      // Bones are matched by name within dstObj's hierarchy. The renderer.bones getter returns a
      // copy, so the array must be written back below for the change to take effect.
      bones[idx] = UtilitySetting.FindChildByName(bones[idx].name, dstObj.transform);
    }
    renderer.bones = bones;
  }

  private GameObject loadPart(int part, int index)
  {
    // When the loader returns null nothing is attached, and the null is passed on to the caller.
    GameObject equipPart = AssetLoad.CreateCharacterSkinLoad(_charTribe, _charGender, part, index);
    if (equipPart != null)
    {
      AddLimb(equipPart, _skeleton, _MODEL);
    }

    return equipPart;
  }

  private void playCharAnim()
  {
    if (null == _skeleton)
    {
      return;
    }

    // Picks a clip from 1 to 112, stored on the Animation as A_001 to A_112.
    _currPlayedAniIndex = Random.Range(1, 113);
    string keyName = string.Format("A_{0:D3}", _currPlayedAniIndex);
    var anim = _skeleton.GetComponent<Animation>();
    var clip = anim.GetClip(keyName);

    // A clip not yet on the Animation is loaded, copied, added under the key, and read back from
    // the Animation, so the clip played is the one the Animation holds.
    if (clip == null)
    {
      clip = createCharacterAniClip(_charTribe, _charGender, _currPlayedAniIndex);
      if (clip == null)
      {
        return;
      }

      anim.AddClip(clip, keyName);

      clip = anim.GetClip(keyName);
      if (clip == null)
      {
        return;
      }
    }

    anim.clip = clip;
    anim.Play();
  }

  private void resetCharAnim()
  {
    playCharAnim();
  }

  private AnimationClip createCharacterAniClip(int Tribe, int Gender, int Data)
  {
    AnimationClip new_clip = AssetLoad.CharacterAnimationLoad(Tribe, Gender, Data);
    if (null != new_clip)
    {
      // Hands back an instantiated copy of the loaded clip, not the loaded asset itself.
      return Object.Instantiate(new_clip) as AnimationClip;
    }
    return null;
  }

  public void UpdateModelAni()
  {
    if (_skeleton == null)
    {
      return;
    }

    var anim = _skeleton.GetComponent<Animation>();
    if (anim.clip == null)
    {
      return;
    }

    // Example: a 1.5-second clip at 60 frames per second is replaced after about 90 calls. The
    // timer restarts at zero, so any overshoot is dropped.
    _deltaAniTime += Time.deltaTime;

    if (_deltaAniTime >= anim.clip.length)
    {
      resetCharAnim();
      _deltaAniTime = 0;
    }
  }
}
