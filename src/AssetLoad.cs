/*
 * Turns numeric ids and names into bundle and asset names, loads the matching asset, and for the
 * Create variants returns a scene copy made with Instantiate. Data moves from a name-building
 * method to LoadAsset. LoadAsset picks a bundle cache by the first letter of the bundle name and
 * reads the asset from that bundle. If the bundle or the asset is missing, it falls back to
 * Resources.Load. Bundles not yet cached are downloaded synchronously from mURL_02 into empty
 * slots of arrays on S01_GLOBAL_OBJECT.Instance, which every call shares. Many entry points first
 * check AssetBundleManager.Instance.ASSETBUNDLE_MODE and return null without loading when it is
 * off.
 */
using UnityEngine;



using System;

using System.Collections.Generic;

using System.Text;

using UnityEngine.Networking;


/// <summary>

/// Asset read.

/// </summary>

public static class AssetLoad
{
    /// <summary>
    /// Base address that each Find*Bundle method puts in front of the bundle name. The name is
    /// appended with no separator, so this value has to end with its own slash.
    /// </summary>
    static string mURL_02 = "https://assets.cdn.example/AssetBundle/AssetBundles/";
    /// <summary>
    /// Scratch builder shared by all Find*Bundle methods for the download address. Each method
    /// empties it before appending, so text from an earlier call never reaches a new request.
    /// </summary>
    static System.Text.StringBuilder sb = new StringBuilder();


    #region ZONE


    /// <summary>
    /// Bundle and asset share one name, "z" plus the index padded to three digits: 7 gives "z007"
    /// for both. The "z" prefix routes LoadAsset to FindZoneBundle. Returns the loaded prefab
    /// itself, or null when neither the bundle nor Resources has it.
    /// </summary>
    public static GameObject ZoneLoad(int ZoneIndex)
    {
        string Url = string.Format("z{0:D3}", ZoneIndex);
        return AssetLoad.LoadAsset<GameObject>(Url, Url);

    }
    /// <summary>
    /// Folds several zone indices onto one shared zone, then loads and copies it. The checks run
    /// top to bottom and the first match wins, so the exact list at 50 is tested before the 52..64
    /// range: 55 becomes 50, while 57 falls through to the range and becomes 52. An index that
    /// matches nothing, such as 1, is used unchanged.
    /// </summary>
    public static GameObject CreateZoneLoad(int ZoneIndex)
    {
        if (ZoneIndex == 13 || ZoneIndex == 16 || ZoneIndex == 19)
        {
            ZoneIndex = 13;
        }
        else if (ZoneIndex == 14 || ZoneIndex == 17 || ZoneIndex == 20)
        {
            ZoneIndex = 14;
        }
        else if (ZoneIndex == 15 || ZoneIndex == 18 || ZoneIndex == 21)
        {
            ZoneIndex = 15;
        }
        else if (ZoneIndex == 80 || ZoneIndex == 81 || ZoneIndex == 82)
        {
            ZoneIndex = 80;
        }
        else if (ZoneIndex == 83 || ZoneIndex == 84 || ZoneIndex == 85)
        {
            ZoneIndex = 83;
        }
        else if (ZoneIndex == 23 || ZoneIndex == 29 || ZoneIndex == 35)
        {
            ZoneIndex = 23;
        }
        else if (ZoneIndex == 24 || ZoneIndex == 30 || ZoneIndex == 36)
        {
            ZoneIndex = 24;
        }
        else if (ZoneIndex == 25 || ZoneIndex == 31 || ZoneIndex == 37)
        {
            ZoneIndex = 25;
        }
        else if (ZoneIndex == 26 || ZoneIndex == 32 || ZoneIndex == 38)
        {
            ZoneIndex = 26;
        }
        else if (ZoneIndex == 27 || ZoneIndex == 33 || ZoneIndex == 39)
        {
            ZoneIndex = 27;
        }
        else if (ZoneIndex == 28 || ZoneIndex == 34 || ZoneIndex == 40)
        {
            ZoneIndex = 28;
        }
        else if (ZoneIndex == 50 || ZoneIndex == 51 || ZoneIndex == 55 || ZoneIndex == 56 || ZoneIndex == 60 || ZoneIndex == 61)
        {
            ZoneIndex = 50;
        }
        else if (ZoneIndex >= 52 && ZoneIndex <= 64)
        {
            ZoneIndex = 52;
        }
        else if (ZoneIndex == 70 || ZoneIndex == 71 || ZoneIndex == 72)
        {
            ZoneIndex = 70;
        }
        else if (ZoneIndex == 73 || ZoneIndex == 74 || ZoneIndex == 75)
        {
            ZoneIndex = 70;
        }
        else if (ZoneIndex == 76 || ZoneIndex == 77 || ZoneIndex == 78)
        {
            ZoneIndex = 70;
        }




        // With the mode off, no download and no Resources lookup happen at all, and the caller
        // gets null.
        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
        {
            GameObject ZoneAsset = ZoneLoad(ZoneIndex);
            if (null == ZoneAsset)
            {
                return null;
            }

            // Instantiate makes a new scene object on every call, while the prefab stays as loaded
            // in the bundle.
            return UnityEngine.Object.Instantiate(ZoneAsset) as GameObject;
        }

        return null;

    }
    #endregion





    #region CHARACTER



    /// <summary>
    /// Skins share one bundle per tribe and gender. For (1, 2, 3, 4), the asset
    /// "C_001_002_003_004.prefab" is read from "c_001_002_skin". A leading "c" matches none of the
    /// m/n/z prefixes, so the bundle comes from the general array through FindBundle.
    /// </summary>
    public static GameObject CharacterSkinLoad(int Tribe, int Gender, int Part, int Data)
    {

        string Url01 = string.Format("c_{0:D3}_{1:D3}_skin", Tribe, Gender);

        string Url02 = string.Format("C_{0:D3}_{1:D3}_{2:D3}_{3:D3}.prefab", Tribe, Gender, Part, Data);

        return AssetLoad.LoadAsset<GameObject>(Url01, Url02);
    }
    /// <summary>
    /// Follows the same check, load and copy steps as the zone method. It returns null when the
    /// mode is off or the load fails, and a fresh instance otherwise.
    /// </summary>
    public static GameObject CreateCharacterSkinLoad(int Tribe, int Gender, int Part, int Data)
    {
        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
        {

            GameObject CharacterAsset = CharacterSkinLoad(Tribe, Gender, Part, Data);

            if (null == CharacterAsset)
            {
                return null;
            }
            return UnityEngine.Object.Instantiate(CharacterAsset) as GameObject;
        }

        return null;
    }


    /// <summary>
    /// Monster 12 gives bundle "m012" and asset "M_012_000_OBJECT.prefab". The lowercase "m" sends
    /// the bundle lookup to the monster array.
    /// </summary>
    public static GameObject MonsterSkinLoad(int Data)
    {

        string Url01 = string.Format("m{0:D3}", Data);

        string Url02 = string.Format("M_{0:D3}_000_OBJECT.prefab", Data);

        return AssetLoad.LoadAsset<GameObject>(Url01, Url02);
    }
    public static GameObject CreateMonsterSkinLoad(int Data)
    {
        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
        {

            GameObject MonsterAsset = MonsterSkinLoad(Data);


            if (null == MonsterAsset)
            {
                return null;
            }

            return UnityEngine.Object.Instantiate(MonsterAsset) as GameObject;
        }

        return null;
    }
    /// <summary>
    /// Uses the monster naming shape with an "n" prefix: 5 gives bundle "n005" and asset
    /// "N_005_000_OBJECT.prefab", looked up in the NPC bundle array.
    /// </summary>
    public static GameObject NPCSkinLoad(int Data)
    {

        string Url01 = string.Format("n{0:D3}", Data);

        string Url02 = string.Format("N_{0:D3}_000_OBJECT.prefab", Data);

        return AssetLoad.LoadAsset<GameObject>(Url01, Url02);
    }
    public static GameObject CreateNPCSkinLoad(int Data)
    {
        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
        {

            GameObject NPCAsset = NPCSkinLoad(Data);

            if (null == NPCAsset)
            {
                return null;
            }

            return UnityEngine.Object.Instantiate(NPCAsset) as GameObject;
        }

        return null;
    }
    /// <summary>
    /// Every pet is read from the single bundle "spiritualbeing". Type 2 and data 10 give
    /// "P_002_G_010.prefab".
    /// </summary>
    public static GameObject PetSkinLoad(int PetType, int Data)
    {

        string Url02 = string.Format("P_{0:D3}_G_{1:D3}.prefab", PetType, Data);

        return AssetLoad.LoadAsset<GameObject>("spiritualbeing",Url02);

    }
    public static GameObject CreatePetSkinLoad(int PetType, int Data)
    {

        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
        {
            GameObject PeaAsset = PetSkinLoad(PetType,Data);


            if (null == PeaAsset)
            {
                return null;
            }

            return UnityEngine.Object.Instantiate(PeaAsset) as GameObject;
        }

        return null;
    }
    #endregion



    #region CHARACTER EFFECT
    /// <summary>
    /// The bundle depends on tribe and gender, and the asset name is only the padded Data: 7 gives
    /// "007.prefab" in "c_TTT_GGG_effect".
    /// </summary>
    public static GameObject CharacterEffectLoad(int Tribe, int Gender, int Data)
    {

        string Url01 = string.Format("c_{0:D3}_{1:D3}_effect", Tribe, Gender);

        string Url02 = string.Format("{0:D3}.prefab", Data);

        return AssetLoad.LoadAsset<GameObject>(Url01, Url02);

    }

    public static GameObject CreateCharacterEffectLoad(int Tribe, int Gender, int Data)
    {
        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
        {

            GameObject EffectAsset = CharacterEffectLoad(Tribe, Gender, Data);


            if (null == EffectAsset)
            {
                return null;
            }

            return UnityEngine.Object.Instantiate(EffectAsset) as GameObject;
        }

        return null;
    }

    public static GameObject CharacterBulletEffectLoad(int Tribe, int Gender, int Type, int Data)
    {

        string Url01 = string.Format("c_{0:D3}_{1:D3}_effect", Tribe, Gender);

        // Placeholder order differs from argument order: {3} takes Data and {2} takes Type, and
        // Type is padded to two digits. Tribe 1, Gender 2, Type 3 and Data 4 give
        // "C_001_002_004_03_fx.prefab".
        string Url02 = string.Format("C_{0:D3}_{1:D3}_{3:D3}_{2:D2}_fx.prefab", Tribe, Gender,Type, Data);

        return AssetLoad.LoadAsset<GameObject>(Url01, Url02);

    }

    public static GameObject CreateCharacterBulletEffectLoad(int Tribe, int Gender, int Type, int Data)
    {
        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
        {

            GameObject EffectAsset = CharacterBulletEffectLoad(Tribe, Gender, Type, Data);


            if (null == EffectAsset)
            {
                return null;
            }

            return UnityEngine.Object.Instantiate(EffectAsset) as GameObject;
        }

        return null;
    }
    #endregion




    #region MONSTER EFFECT
    /// <summary>
    /// Monster effects are read from the monster's own bundle: (12, 3) gives "M_012_003_fx.prefab"
    /// in "m012".
    /// </summary>
    public static GameObject MonsterEffectLoad(int Data, int EffectIndex)
    {

        string Url01 = string.Format("m{0:D3}", Data);

        string Url02 = string.Format("M_{0:D3}_{1:D3}_fx.prefab", Data, EffectIndex);

        return AssetLoad.LoadAsset<GameObject>(Url01, Url02);
    }
    public static GameObject CreateMonsterEffectLoad(int Data, int EffectIndex)
    {
        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
        {

            GameObject MonsterEffectAsset = MonsterEffectLoad(Data, EffectIndex);

            if (null == MonsterEffectAsset)
            {
                return null;
            }

            return UnityEngine.Object.Instantiate(MonsterEffectAsset) as GameObject;
        }

        return null;
    }
    public static GameObject MonsterBullet_01_EffectLoad(int Data, int EffectIndex)
    {

        string Url01 = string.Format("m{0:D3}", Data);

        // Inserts "_01" before "_fx": (12, 3) gives "M_012_003_01_fx.prefab".
        string Url02 = string.Format("M_{0:D3}_{1:D3}_01_fx.prefab", Data, EffectIndex);

        return AssetLoad.LoadAsset<GameObject>(Url01, Url02);
    }
    public static GameObject CreateMonsterBullet_01_EffectLoad(int Data, int EffectIndex)
    {
        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
        {

            GameObject MonsterBulletEffectAsset = MonsterBullet_01_EffectLoad(Data, EffectIndex);

            if (null == MonsterBulletEffectAsset)
            {
                return null;
            }
            return UnityEngine.Object.Instantiate(MonsterBulletEffectAsset) as GameObject;
        }

        return null;
    }



    public static GameObject MonsterBullet_02_EffectLoad(int Data, int EffectIndex)
    {

        string Url01 = string.Format("m{0:D3}", Data);

        // Inserts "_02" before "_fx": (12, 3) gives "M_012_003_02_fx.prefab".
        string Url02 = string.Format("M_{0:D3}_{1:D3}_02_fx.prefab", Data, EffectIndex);

        return AssetLoad.LoadAsset<GameObject>(Url01, Url02);
    }
    public static GameObject CreateMonsterBullet_02_EffectLoad(int Data, int EffectIndex)
    {
        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
        {

            GameObject MonsterBulletEffectAsset = MonsterBullet_02_EffectLoad(Data, EffectIndex);

            if (null == MonsterBulletEffectAsset)
            {
                return null;
            }
            return UnityEngine.Object.Instantiate(MonsterBulletEffectAsset) as GameObject;
        }

        return null;
    }




    /// <summary>
    /// Builds exactly the same two names as MonsterBullet_02_EffectLoad, so both methods return the
    /// same asset for the same arguments.
    /// </summary>
    public static GameObject MonsterBulletDamageEffectLoad(int Data, int EffectIndex)
    {

        string Url01 = string.Format("m{0:D3}", Data);

        string Url02 = string.Format("M_{0:D3}_{1:D3}_02_fx.prefab", Data, EffectIndex);

        return AssetLoad.LoadAsset<GameObject>(Url01, Url02);
    }
    public static GameObject CreateMonsterBulletDamageEffectLoad(int Data, int EffectIndex)
    {
        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
        {

            GameObject MonsterBulletEffectAsset = MonsterBulletDamageEffectLoad(Data, EffectIndex);

            if (null == MonsterBulletEffectAsset)
            {
                return null;
            }
            return UnityEngine.Object.Instantiate(MonsterBulletEffectAsset) as GameObject;
        }

        return null;
    }
    #endregion


    #region NPC EFFECT
    /// <summary>
    /// NPC effect names carry no "fx" suffix: (5, 1) gives "N_005_001.prefab" in bundle "n005".
    /// </summary>
    public static GameObject NPCEffectLoad(int Data, int EffectIndex)
    {

        string Url01 = string.Format("n{0:D3}", Data);

        string Url02 = string.Format("N_{0:D3}_{1:D3}.prefab", Data, EffectIndex);

        return AssetLoad.LoadAsset<GameObject>(Url01, Url02);
    }
    /// <summary>
    /// This Create method has no asset-bundle mode check. With the mode off it still tries the NPC
    /// bundle and then Resources.
    /// </summary>
    public static GameObject CreateNPCEffectLoad(int Data, int EffectIndex)
    {

        GameObject NPCEffectAsset = NPCEffectLoad(Data, EffectIndex);

        if (null == NPCEffectAsset)
        {
            return null;
        }

        return UnityEngine.Object.Instantiate(NPCEffectAsset) as GameObject;
    }
    #endregion



    #region CHARACTER ANIMATION
#pragma warning disable 0219
    /// <summary>
    /// The clip comes from the "c_TTT_GGG_motion" bundle, and data 30 gives "A_030.anim". It is
    /// returned as loaded, with no copy.
    /// </summary>
    public static AnimationClip CharacterAnimationLoad(int Tribe, int Gender, int Data)
    {
        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
        {

            string Url01 = string.Format("c_{0:D3}_{1:D3}_motion", Tribe, Gender);

            string Url02 = string.Format("A_{0:D3}.anim", Data);

            return AssetLoad.LoadAsset<AnimationClip>(Url01, Url02);
        }
        return null;
    }
    #endregion


    #region MONSTER ANIMATION

    /// <summary>
    /// Monster motions use the same "A_NNN.anim" pattern but are read from the monster's bundle:
    /// (12, 5) gives "A_005.anim" in "m012".
    /// </summary>
    public static AnimationClip MonsterAnimationLoad(int Data, int MotionIndex)
    {
        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
        {
            string Url01 = string.Format("m{0:D3}", Data);

            string Url02 = string.Format("A_{0:D3}.anim", MotionIndex);

            return AssetLoad.LoadAsset<AnimationClip>(Url01, Url02);
        }
        return null;
    }
    #endregion

    #region NPC ANIMATION

    public static AnimationClip NPCAnimationLoad(int Data, int MotionIndex)
    {
        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
        {
            string Url01 = string.Format("n{0:D3}", Data);

            string Url02 = string.Format("A_{0:D3}.anim", MotionIndex);

            return AssetLoad.LoadAsset<AnimationClip>(Url01, Url02);
        }
        return null;
    }

    /// <summary>
    /// There is no mode check here, but NPCAnimationLoad returns null when the mode is off, so this
    /// method does too. Instantiate gives a separate clip, so edits to it leave the bundle's clip
    /// untouched.
    /// </summary>
    public static AnimationClip CreateNPCAnimationLoad(int Data, int MotionIndex)
    {
        AnimationClip NPCAnimationAsset = NPCAnimationLoad(Data, MotionIndex);

        if (null == NPCAnimationAsset)
        {
            return null;
        }

        return UnityEngine.Object.Instantiate(NPCAnimationAsset) as AnimationClip;
    }
    #endregion


    #region COSTUME COMBINE EFFECT ANIMATION

    /// <summary>
    /// The name is used as given with ".anim" appended, and the clip is read from the
    /// "common_effect" bundle.
    /// </summary>
    public static AnimationClip LoadCostumeCombineAnimation(string name)
    {
        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
        {

            string Url02 = string.Format("{0}.anim", name);

            return AssetLoad.LoadAsset<AnimationClip>("common_effect", Url02);
        }
        return null;
    }
    #endregion
#pragma warning restore 0219

    #region CHARACTER SOUND
    /// <summary>
    /// (1, 2, 15) gives "C_001_002_015.ogg" in the "c_001_002_sound" bundle.
    /// </summary>
    public static AudioClip CharacterSoundLoad(int Tribe, int Gender, int Data)
    {
        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
        {

            string Url01 = string.Format("c_{0:D3}_{1:D3}_sound", Tribe, Gender);

            string Url02 = string.Format("C_{0:D3}_{1:D3}_{2:D3}.ogg", Tribe, Gender, Data);

            return AssetLoad.LoadAsset<AudioClip>(Url01, Url02);
        }
        return null;
    }


    /// <summary>
    /// Characters the twin sound load. 기본 사운드 확인유틸 사운드 생성을 위해....
    /// </summary>
    /// <returns>The twin sound load.</returns>
    /// <param name="Tribe">Tribe.</param>
    /// <param name="Gender">Gender.</param>
    /// <param name="Data">Data.</param>
    /// <param name="Type">Type.</param>
    public static AudioClip CharacterTwinSoundLoad(int Tribe, int Gender, int Data, int Type)
    {
        // Type is inserted without padding: (1, 0, 5, 2) gives "C_001_000_005_2.ogg" in
        // "c_001_000_sound".
        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
        {

            string Url01 = string.Format("c_{0:D3}_{1:D3}_sound", Tribe, Gender);

            string Url02 = string.Format("C_{0:D3}_{1:D3}_{2:D3}_{3}.ogg", Tribe, Gender, Data, Type);

            return AssetLoad.LoadAsset<AudioClip>(Url01, Url02);
        }
        return null;
    }
    #endregion



    #region MONSTER SOUND
    /// <summary>
    /// The clip is read from the monster's bundle: (12, 4) gives "M_012_004.ogg" in "m012".
    /// </summary>
    public static AudioClip MonsterSoundLoad(int MonsterIndex, int Data)
    {


        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
        {
            string Url01 = string.Format("m{0:D3}", MonsterIndex);




            string Url02 = string.Format("M_{0:D3}_{1:D3}.ogg", MonsterIndex, Data);

            return AssetLoad.LoadAsset<AudioClip>(Url01, Url02);
        }
        return null;
    }
    #endregion

    #region NPC SOUND
    /// <summary>
    /// Data defaults to 2, so calling with only NpcIndex 7 looks up "N_007_002.ogg" in bundle
    /// "n007".
    /// </summary>
    public static AudioClip NPCSoundLoad(int NpcIndex, int Data = 2)
    {


        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
        {
            string Url01 = string.Format("n{0:D3}", NpcIndex);




            string Url02 = string.Format("N_{0:D3}_{1:D3}.ogg", NpcIndex, Data);

            return AssetLoad.LoadAsset<AudioClip>(Url01, Url02);
        }
        return null;
    }
    #endregion


    #region COMMON SOUND
    /// <summary>
    /// Has no mode check, so it loads even with the mode off. 9 gives "E_009.ogg" from
    /// "extrasound", the same name ExtraSound builds.
    /// </summary>
    public static AudioClip CommonSoundLoad(int Data)
    {
        string Url02 = string.Format("E_{0:D3}.ogg", Data);

        return AssetLoad.LoadAsset<AudioClip>("extrasound", Url02);
    }
    #endregion

    #region BGM SOUND
    /// <summary>
    /// Data is a string, and string.Format ignores a numeric format on a string, so "town" gives
    /// "town.ogg" unchanged.
    /// </summary>
    public static AudioClip BGMSoundLoad(string Data)
    {
        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
        {

            string Url02 = string.Format("{0:D3}.ogg", Data);

            return AssetLoad.LoadAsset<AudioClip>("bgm", Url02);
        }

        return null;
    }
    #endregion


    #region HIT SOUND
    /// <summary>
    /// All four ids go into the clip name: (1, 2, 3, 4) gives "H_001_002_003_004.ogg". Every hit
    /// sound comes from the one "hitsound" bundle.
    /// </summary>
    public static AudioClip HitSoundLoad(int Tribe, int Gender, int Weapon, int HitSoundIndex)
    {
        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
        {

            string Url01 = string.Format("H_{0:D3}_{1:D3}_{2:D3}_{3:D3}.ogg", Tribe, Gender, Weapon, HitSoundIndex);

            return AssetLoad.LoadAsset<AudioClip>("hitsound", Url01);
        }

        return null;
    }
    #endregion

    #region COMMON EFFECT

    public static GameObject CommonEffectLoad(string Name)
    {
        // Name is a string, so the padding format leaves it as given: "spark" gives
        // "spark.prefab".
        string Url = string.Format("{0:D3}.prefab", Name);

        return AssetLoad.LoadAsset<GameObject>("common_effect", Url);
    }

    /// <summary>
    /// Returns null when the mode is off or nothing loads. Otherwise each call returns a new
    /// instance of the common effect.
    /// </summary>
    public static GameObject CreateCommonEffect(string Name)
    {
        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
        {

            GameObject CommonEffectAsset = CommonEffectLoad(Name);

            if (null == CommonEffectAsset)
            {
                return null;
            }

            return UnityEngine.Object.Instantiate(CommonEffectAsset) as GameObject;
        }

        return null;
    }



    public static GameObject CommonNameEffectLoad(string Name)
    {
        // Builds the same "Name.prefab" as CommonEffectLoad, so both methods read the same asset
        // from "common_effect".
        string Url = string.Format("{0}.prefab", Name);

        return AssetLoad.LoadAsset<GameObject>("common_effect", Url);
    }

    public static GameObject CreateCommonNameEffect(string Name)
    {
        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
        {

            GameObject CommonEffectAsset = CommonNameEffectLoad(Name);

            if (null == CommonEffectAsset)
            {
                return null;
            }

            return UnityEngine.Object.Instantiate(CommonEffectAsset) as GameObject;
        }

        return null;
    }
    #endregion


    #region CSV Load

    /// <summary>
    /// Tables use an uppercase ".CSV" extension appended to Name and are read from "data_csv". The
    /// TextAsset is returned as loaded.
    /// </summary>
    public static TextAsset CSVLoad(string Name)
    {
        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
        {
            string Url = string.Format("{0}.CSV", Name);

            return AssetLoad.LoadAsset<TextAsset>("data_csv", Url);
        }

        return null;
    }

    #endregion

    #region DROPITEMS

    public static GameObject DropItemPrefabLoad(string Name)
    {
        // As in the other string loaders, the padding format has no effect, so the name appears as
        // given before ".prefab".
        string Url = string.Format("{0:D3}.prefab", Name);

        return AssetLoad.LoadAsset<GameObject>("dropitems", Url);
    }
    public static GameObject CreateDropItem(string Name)
    {
        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
        {

            GameObject DropItemAsset = DropItemPrefabLoad(Name);

            if (null == DropItemAsset)
            {
                return null;
            }

            return UnityEngine.Object.Instantiate(DropItemAsset) as GameObject;
        }

        return null;
    }
    #endregion
    #region ENHANCE


    /// <summary>
    /// assetName is passed through unchanged, so the caller supplies any extension.
    /// GetEnhanceMaterialLoad_New reads from the same bundle in the same way.
    /// </summary>
    public static Material GetEnhanceMaterialLoad(string assetName)
    {

        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
        {
            return AssetLoad.LoadAsset<Material>("common_effect", assetName);
        }

        return null;

    }

    public static Material GetEnhanceMaterialLoad_New(string assetName)
    {
        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
        {
            return AssetLoad.LoadAsset<Material>("common_effect", assetName);
        }

        return null;

    }
    #endregion







    #region UI PREFAB

    /// <summary>
    /// UI prefabs are read from the "uiprefab" bundle by "Name.prefab". The prefab itself is
    /// returned, not a copy.
    /// </summary>
    public static GameObject UIPrefabLoad(string Name)
    {
        string Url = string.Format("{0}.prefab", Name);

        return AssetLoad.LoadAsset<GameObject>("uiprefab", Url);
    }

    public static GameObject CreateUIPrefabLoad(string Name)
    {
        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
        {

            GameObject UIPrefabAsset = UIPrefabLoad(Name);

            if (null == UIPrefabAsset)
            {
                return null;
            }

            return UnityEngine.Object.Instantiate(UIPrefabAsset) as GameObject;
        }

        return null;
    }


    /// <summary>
    /// Returns the loaded prefab, not an instance, so any change the caller makes to the result
    /// acts on the bundle's asset.
    /// </summary>
    public static GameObject CreateUIPrefabLoad_NEW(string Name)
    {
        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
        {

            GameObject UIPrefabAsset = UIPrefabLoad(Name);

            if (null == UIPrefabAsset)
            {
                return null;
            }

            return UIPrefabAsset;
        }

        return null;
    }
    #endregion






    #region EXTRA SOUND
    /// <summary>
    /// Builds the same "E_NNN.ogg" name from "extrasound" as CommonSoundLoad, but returns null when
    /// the mode is off.
    /// </summary>
    public static AudioClip ExtraSound(int Data)
    {

        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
        {
            string Url02 = string.Format("E_{0:D3}.ogg", Data);

            return AssetLoad.LoadAsset<AudioClip>("extrasound", Url02);
        }
        return null;
    }
    #endregion





    #region UIATLAS
    /// <summary>
    /// Atlases are stored as prefabs in the same "uiprefab" bundle as other UI prefabs.
    /// </summary>
    public static GameObject UIAtlasLoad(string Name)
    {
        string Url = string.Format("{0}.prefab", Name);

        return AssetLoad.LoadAsset<GameObject>("uiprefab", Url);
    }

    public static GameObject CreateUIAtlasLoad(string Name)
    {
        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
        {

            GameObject UIAtlasAsset = UIAtlasLoad(Name);

            if (null == UIAtlasAsset)
            {
                return null;
            }

            // The copy gets Unity's "(Clone)" suffix on its name. That name still contains the
            // requested name, so GetAtlasPrefab's Contains lookup finds the copy later.
            return UnityEngine.Object.Instantiate(UIAtlasAsset.gameObject) as GameObject;
        }

        return null;
    }



    /// <summary>
    /// Returns the UIAtlas component of the bundle's prefab itself, without a copy. GetComponent
    /// gives null if the prefab has no such component.
    /// </summary>
    public static UIAtlas LoadUIAtlas(string Name)
    {
        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
        {
            GameObject UIAtlasAsset = UIAtlasLoad(Name);

            if (null == UIAtlasAsset)
            {
                return null;
            }

            return UIAtlasAsset.GetComponent<UIAtlas>();

        }

        return null;
    }

#pragma warning disable 0168
    /// <summary>
    /// First pass returns any cached atlas whose name contains Name; because the match is by
    /// Contains, "Main" also matches "MainHud(Clone)". The second pass puts a new instance into the
    /// first empty slot. If that instance is null, GetComponent throws, the empty catch swallows
    /// the error, and null is returned. With no empty slot, nothing is loaded and the method
    /// returns null.
    /// </summary>
    public static UIAtlas GetAtlasPrefab(string Name)
    {
        for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mUI_ATLAS.Length; i++)
        {
            if (null != S01_GLOBAL_OBJECT.Instance.mUI_ATLAS[i] && S01_GLOBAL_OBJECT.Instance.mUI_ATLAS[i].name.Contains(Name))
            {
                return S01_GLOBAL_OBJECT.Instance.mUI_ATLAS[i].GetComponent<UIAtlas>();
            }
        }

        try
        {
            for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mUI_ATLAS.Length; i++)
            {
                if (null == S01_GLOBAL_OBJECT.Instance.mUI_ATLAS[i])
                {
                    S01_GLOBAL_OBJECT.Instance.mUI_ATLAS[i]     = AssetLoad.CreateUIAtlasLoad(Name);

                    return S01_GLOBAL_OBJECT.Instance.mUI_ATLAS[i].GetComponent<UIAtlas>();
                }
            }
        }
        catch (Exception)
        {
        }
        return null;
    }
#pragma warning restore 0168
    #endregion









    #region ZONE SKY
    public static Material ZoneSkyMatLoad(int ZoneNumber)
    {
        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
        {
            // Zone 7 gives "Z007-Sky.mat" from bundle "z007", which LoadAsset routes through
            // FindZoneBundle.
            string Url02 = string.Format("Z{0:D3}-Sky.mat", ZoneNumber);

            string Url01 = string.Format("z{0:D3}", ZoneNumber);

            return AssetLoad.LoadAsset<Material>(Url01, Url02);
        }

        return null;
    }
    #endregion









    #region ZONE OCCLUSION

    public static UnityEngine.Object ZONEOcclusionLoad(int ZoneNumber)
    {
        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
        {
            // Every zone uses this fixed asset name, and only the bundle name varies with
            // ZoneNumber.
            string Url02 = string.Format("OcclusionCullingData.asset");

            string Url01 = string.Format("z{0:D3}", ZoneNumber);

            return AssetLoad.LoadAsset<UnityEngine.Object>(Url01, Url02);
        }

        return null;
    }
    #endregion



    #region ZONE REFLECTION
    public static Cubemap ZoneReflectionProbeLoad(int ZoneNumber)
    {
        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
        {
            // Uses a fixed asset name as well, so each zone bundle is expected to hold exactly
            // this probe texture.
            string Url02 = string.Format("ReflectionProbe-0.exr");

            string Url01 = string.Format("z{0:D3}", ZoneNumber);

            return AssetLoad.LoadAsset<Cubemap>(Url01, Url02);
        }

        return null;
    }
    #endregion


    #region ZONE LIGHTMAP
    /// <summary>
    /// Zone number, number is lightmap count (0~11). Using UNITY built-in lightmap data system.
    /// </summary>
    /// <returns>The light texture2 d load.</returns>
    /// <param name="ZoneNumber">Zone number.</param>
    public static Texture2D ZoneLightTexture2DLoad(int ZoneNumber, int number)
    {

        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
        {
            // number is not padded: zone 7 and number 3 give "Lightmap-3_comp_light" in "z007".
            string Url02 = string.Format("Lightmap-{0}_comp_light", number);

            string Url01 = string.Format("z{0:D3}", ZoneNumber);

            return AssetLoad.LoadAsset<Texture2D>(Url01, Url02);
        }

        return null;
    }

    /// <summary>
    /// Zone the light J SO ndata load. Custom Lightmap data system.
    /// </summary>
    /// <returns>The light J SO ndata load.</returns>
    /// <param name="ZoneNumber">Zone number.</param>
    public static TextAsset ZoneLightJSONDataLoad(int ZoneNumber)
    {

        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
        {
            // Zone 7 gives the asset "Z007.json" in bundle "z007".
            string Url02 = string.Format("Z{0:D3}.json", ZoneNumber);

            string Url01 = string.Format("z{0:D3}", ZoneNumber);

            return AssetLoad.LoadAsset<TextAsset>(Url01, Url02);
        }

        return null;
    }

    /// <summary>
    /// Only builds a project path string and loads nothing, so it works whatever the mode. 7 gives
    /// a path ending in "Z007.json".
    /// </summary>
    public static string ZoneLightJSONDataLoadToPath(int ZoneNumber)
    {
        string Url = string.Format("Assets/Resources/05_WORLD/ZoneLightMapData/Z{0:D3}.json", ZoneNumber);

        return Url;
    }
    #endregion









    #region ZONE MINIMAP
    /// <summary>
    /// Has no mode check. "minimap" starts with "m", so LoadAsset looks for it in the monster
    /// bundle array and, if it is missing, downloads it into a free monster slot.
    /// </summary>
    public static Texture MiniMapLoad(int Data)
    {
        string Url = string.Format("Z{0:D3}.png", Data);

        return AssetLoad.LoadAsset<Texture>("minimap", Url);
    }

    #endregion







    #region LOAD INTERFACE
    public static T LoadResource<T>(string resPath) where T : UnityEngine.Object
    {
        // Resources paths are relative to a Resources folder, and when the bundle misses,
        // LoadAsset falls back to Resources with the same call.
        return Resources.Load<T>(resPath);
    }

    /// <summary>
    /// Unlike LoadAsset, this always uses FindBundle whatever the name's first letter, and it has
    /// no Resources fallback.
    /// </summary>
    public static T LoadBundleAsset<T>(string bundleName, string assetName, string ext) where T : UnityEngine.Object
    {
        AssetBundle bundle = FindBundle(bundleName);
        if (bundle != null)
        {
            return bundle.LoadAsset<T>(assetName);
        }
        return null;
    }

    public static T LoadAsset<T>(string bundleName, string assetName) where T : UnityEngine.Object
    {
        // This two-argument overload is the entry point every loader in this class goes through.
        return LoadAsset<T>(bundleName, assetName, "prefab");
    }

    public static T LoadAsset<T>(string bundleName, string assetName, string ext) where T : UnityEngine.Object
    {
        T asset = null;
        AssetBundle bundle;


        // Routing looks only at the first character and is case-sensitive: "m012" goes to the
        // monster array, while "M012" or "c_001_002_skin" fall through to FindBundle. bundleName
        // must not be empty, because Substring(0, 1) throws on an empty string.
        if (bundleName.Substring(0, 1).Contains("m"))
        {
            bundle = FindMonsterBundle(bundleName);
        }
        else if (bundleName.Substring(0, 1).Contains("n"))
        {
            bundle = FindNPCBundle(bundleName);
        }
        else if (bundleName.Substring(0, 1).Contains("z"))
        {
            bundle = FindZoneBundle(bundleName);
        }
        else
        {
            bundle = FindBundle(bundleName);
        }




        // A null bundle skips straight to the Resources fallback.
        if (bundle != null)
        {
            asset = bundle.LoadAsset<T>(assetName);
        }

        if (asset == null)
        {
            // The fallback path joins both names, for example "m012/M_012_000_OBJECT.prefab". It
            // is also tried when the bundle exists but does not hold the asset.
            asset = Resources.Load<T>(bundleName + "/" + assetName);
        }

        return asset;
    }



    public static AssetBundle FindMonsterBundle(string bundleName)
    {
        int i = 0;

        // Contains means a cached bundle is reused whenever its name includes the requested name,
        // not only when the names match exactly.
        for (i = 0; i < S01_GLOBAL_OBJECT.Instance.AssetBundleMonsters.Length; i++)
        {
            if (null != S01_GLOBAL_OBJECT.Instance.AssetBundleMonsters[i] && S01_GLOBAL_OBJECT.Instance.AssetBundleMonsters[i].name.Contains(bundleName))
            {
                return S01_GLOBAL_OBJECT.Instance.AssetBundleMonsters[i];
            }
        }

        // Clearing the shared builder first keeps an earlier address from being prefixed to this
        // one.
        sb.Remove(0, sb.Length);
        sb.Append(mURL_02).Append(bundleName);

        for (i = 0; i < S01_GLOBAL_OBJECT.Instance.AssetBundleMonsters.Length; i++)
        {
            // Only an empty slot triggers a download, and the downloaded bundle stays in that slot
            // for later lookups.
            if (null == S01_GLOBAL_OBJECT.Instance.AssetBundleMonsters[i])
            {
                // The version comes from PlayerPrefs under the bundle name, 0 when unset. Unity's
                // bundle cache uses it to decide whether to fetch again, and CRC 0 skips the
                // checksum check.
                using (UnityWebRequest www = UnityWebRequest.GetAssetBundle(sb.ToString(), (uint)PlayerPrefs.GetInt(bundleName, 0), 0))
                {
                    // The loop spins until the request finishes, so the calling thread is held for
                    // the whole download.
                    www.SendWebRequest();
                    while (!www.isDone) ;


                    // If the content is null, the slot stays empty and the loop goes on to the
                    // next empty slot, requesting the same address again. With no empty slot, null
                    // is returned without any download.
                    S01_GLOBAL_OBJECT.Instance.AssetBundleMonsters[i] = DownloadHandlerAssetBundle.GetContent(www);

                    if( null != S01_GLOBAL_OBJECT.Instance.AssetBundleMonsters[i] )
                    {
                        return S01_GLOBAL_OBJECT.Instance.AssetBundleMonsters[i];
                    }
                }
            }
        }

        return null;
    }

    public static AssetBundle FindNPCBundle(string bundleName)
    {
        int i = 0;

        // Uses the same two passes as FindMonsterBundle, a cache match by Contains and then a
        // download into the first empty slot, over the NPC array.
        for (i = 0; i < S01_GLOBAL_OBJECT.Instance.AssetBundleNpcs.Length; i++)
        {
            if (null != S01_GLOBAL_OBJECT.Instance.AssetBundleNpcs[i] && S01_GLOBAL_OBJECT.Instance.AssetBundleNpcs[i].name.Contains(bundleName))
            {
                return S01_GLOBAL_OBJECT.Instance.AssetBundleNpcs[i];
            }
        }

        sb.Remove(0, sb.Length);
        sb.Append(mURL_02).Append(bundleName);

        for (i = 0; i < S01_GLOBAL_OBJECT.Instance.AssetBundleNpcs.Length; i++)
        {
            if (null == S01_GLOBAL_OBJECT.Instance.AssetBundleNpcs[i])
            {
                using (UnityWebRequest www = UnityWebRequest.GetAssetBundle(sb.ToString(), (uint)PlayerPrefs.GetInt(bundleName, 0), 0))
                {
                    www.SendWebRequest();
                    while (!www.isDone) ;



                    S01_GLOBAL_OBJECT.Instance.AssetBundleNpcs[i] = DownloadHandlerAssetBundle.GetContent(www);

                    if (null != S01_GLOBAL_OBJECT.Instance.AssetBundleNpcs[i])
                    {
                        return S01_GLOBAL_OBJECT.Instance.AssetBundleNpcs[i];
                    }

                }
            }
        }

        return null;
    }

    public static AssetBundle FindBundle(string bundleName)
    {
        int i = 0;

        // The general array serves every bundle name that does not start with lowercase m, n or z.
        for (i = 0; i < S01_GLOBAL_OBJECT.Instance.AssetBundles.Length; i++)
        {
            if (null != S01_GLOBAL_OBJECT.Instance.AssetBundles[i] && S01_GLOBAL_OBJECT.Instance.AssetBundles[i].name.Contains(bundleName))
            {
                return S01_GLOBAL_OBJECT.Instance.AssetBundles[i];
            }
        }

        sb.Remove(0, sb.Length);
        sb.Append(mURL_02).Append(bundleName);

        for (i = 0; i < S01_GLOBAL_OBJECT.Instance.AssetBundles.Length; i++)
        {
            if (null == S01_GLOBAL_OBJECT.Instance.AssetBundles[i])
            {
                // Download settings match the other finders: version from PlayerPrefs keyed by
                // bundle name, CRC 0.
                using (UnityWebRequest www = UnityWebRequest.GetAssetBundle(sb.ToString(), (uint)PlayerPrefs.GetInt(bundleName, 0), 0))
                {
                    www.SendWebRequest();
                    while (!www.isDone) ;



                    S01_GLOBAL_OBJECT.Instance.AssetBundles[i] = DownloadHandlerAssetBundle.GetContent(www);

                    if( null != S01_GLOBAL_OBJECT.Instance.AssetBundles[i] )
                    {
                        return S01_GLOBAL_OBJECT.Instance.AssetBundles[i];
                    }
                    
                }
            }
        }

        return null;
    }


    public static AssetBundle FindZoneBundle(string bundleName)
    {

        // Zones use a single slot with no name check. Once "z007" is cached, a request for "z008"
        // still returns z007's bundle as long as AssetBundleZone holds it.
        if (null != S01_GLOBAL_OBJECT.Instance.AssetBundleZone)
        {
            return S01_GLOBAL_OBJECT.Instance.AssetBundleZone;
        }

        sb.Remove(0, sb.Length);
        sb.Append(mURL_02).Append(bundleName);

        using (UnityWebRequest www = UnityWebRequest.GetAssetBundle(sb.ToString(), (uint)PlayerPrefs.GetInt(bundleName, 0), 0))
        {
            www.SendWebRequest();
            while (!www.isDone) ;



            // A failed download stores null here, so the next call tries the download again.
            S01_GLOBAL_OBJECT.Instance.AssetBundleZone = DownloadHandlerAssetBundle.GetContent(www);

            if (null != S01_GLOBAL_OBJECT.Instance.AssetBundleZone)
            {
                return S01_GLOBAL_OBJECT.Instance.AssetBundleZone;
            }

        }

        return null;
    }
    #endregion



    #region EXTRA EFFECT BG




    public static GameObject EffectBGLoad_New(string Name)
    {
        // The padding format does not apply to a string, so Name appears as given before
        // ".prefab", and the prefab is read from "extraeffect".
        string Url = string.Format("{0:D3}.prefab", Name);

        return AssetLoad.LoadAsset<GameObject>("extraeffect", Url);
    }

    /// <summary>
    /// Returns null when the mode is off or nothing loads. Otherwise it returns a fresh instance of
    /// the background effect.
    /// </summary>
    public static GameObject CreateEffectBG_New(string Name)
    {
        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE)
        {

            GameObject EffectBGAsset = EffectBGLoad_New(Name);

            if (null == EffectBGAsset)
            {
                return null;
            }

            return UnityEngine.Object.Instantiate(EffectBGAsset) as GameObject;
        }

        return null;
    }
    #endregion
}
