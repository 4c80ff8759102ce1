/*
 * Sets up a battle map's rendering from a zone number. Init picks a skybox material, and on
 * non-dungeon zones swaps in per-zone lightmap textures and then gives each renderer its lightmap
 * index and scale-offset from a JSON file holding one line per renderer. Init also gathers tree
 * renderers by name into the shared trees list. ResetTreeShadowCastState uses that list to toggle
 * shadows, and Logic uses it each tick to hide trees far from the first player. Zones 29 and 35
 * use zone 23's assets, 30 and 36 use 24's, and 31 and 37 use 25's.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;
using System.IO;
using System;

/**
 @brief 맵의 각종 오브젝트 관리 클래스
 */
[System.Serializable]
public class S13_MAP_OBJECT : MonoBehaviour
{
    private Texture2D lightMap;
    /// <summary>
    /// Tree renderers found under this object. Init fills it, and Logic and
    /// ResetTreeShadowCastState read it, so Awake must have run before any of them.
    /// </summary>
    public List<MeshRenderer> trees;
    // Use this for initialization
    private void Awake()
    {
        // The list is created here and not in Init, so repeated Init calls add to the same list,
        // and the Contains checks there keep entries unique.
        trees = new List<MeshRenderer>();
    }

    /**
     @brief 초기화
     @pre START_BATTLE 에서 호출
     */
    public void Init(int zoneNumber)
    {
        // This runs for every zone; changeSkyBoxMaterial does its own dungeon check on the
        // remapped zone number.
        changeSkyBoxMaterial(zoneNumber);
        if (!UtilitySetting.CurrentMapIsDungeon(zoneNumber))
        {
            // Textures are swapped before loadLightMapData runs, because the indices it assigns
            // point into the slots of LightmapSettings.lightmaps filled here.
            changeLightMapTex(zoneNumber);
            loadLightMapData();
        }

        MeshRenderer[] meshes = this.gameObject.transform.GetComponentsInChildren<MeshRenderer>();
        for (int i = 0; i < meshes.Length; i++)
        {
            // Name matching is case-sensitive, so both "Tree" and "tree" are tested, and a name
            // such as "TREE" matches neither. The Contains checks stop a renderer that matches
            // both, or that an earlier Init already added, from going in twice.
            if (meshes[i].name.Contains("Tree") && !trees.Contains(meshes[i]))
                trees.Add(meshes[i]);
            if (meshes[i].name.Contains("tree") && !trees.Contains(meshes[i]))
                trees.Add(meshes[i]);
        }

        // Applies the current shadow option at once, so newly collected trees agree with it.
        ResetTreeShadowCastState(OptionData.Instance.OptionSetting.GetEnableShadow());
    }

    /// <summary>
    /// Affects every renderer under each collected tree, not only the collected renderer itself.
    /// </summary>
    public void ResetTreeShadowCastState(bool shadowCastState)
    {
        for (int i = 0; i < trees.Count; i++)
        {
            setActiveEnableShadow(trees[i].gameObject, shadowCastState);
        }
    }

    public Vector3 GetTerrainSize()
    {
        // Fixed size whatever the zone, with y set to 0.
        return new Vector3(2000, 0, 2000);
    }

    public void Logic(float tTime)
    {
        for (int i = 0; i < trees.Count; i++)
        {
            // Squared distance avoids a square root, and comparing it with 100*100 = 10000 keeps
            // trees within 100 units visible. Example: a tree offset (60, 0, 80) from the player
            // gives 3600 + 6400 = 10000, which passes the <= test, so it stays enabled. Players[0]
            // must exist.
            var dist = (InGameManager.Instance.Players[0].GetCoord1() - trees[i].transform.position).sqrMagnitude;
            if (dist <= 100*100)
            {
                setActiveRenderTree(true, trees[i]);
            }
            else
            {
                setActiveRenderTree(false, trees[i]);
            }
        }
    }

    private void setActiveEnableShadow(GameObject obj, bool isShadowEnable)
    {
        if (null == obj)
            return;

        // Covers obj's own renderer and those on its active children.
        MeshRenderer[] mr = obj.transform.GetComponentsInChildren<MeshRenderer>();
        if (mr == null) return;

        for (int i = 0; i < mr.Length; i++)
        {
            // Renderers already in the target mode are skipped. When enabling, any mode other than
            // On, such as TwoSided or ShadowsOnly, is replaced by On.
            if (isShadowEnable)
            {
                if (mr[i].shadowCastingMode == ShadowCastingMode.On)
                    continue;

                mr[i].shadowCastingMode = ShadowCastingMode.On;
            }
            else
            {
                if (mr[i].shadowCastingMode == ShadowCastingMode.Off)
                    continue;

                mr[i].shadowCastingMode = ShadowCastingMode.Off;
            }
        }
    }

    private void setActiveRenderTree(bool isActive, MeshRenderer mr)
    {
        if (null == mr)
            return;

        // Writes only when the state changes, because Logic calls this for every tree on each
        // tick.
        if (mr.enabled != isActive)
            mr.enabled = isActive;
    }

    /// <summary>
    /// Gives each renderer under this object a lightmap index and scale-offset read from the zone's
    /// light JSON file, one line per renderer in GetComponentsInChildren order.
    /// </summary>
    void loadLightMapData()
    {
        MeshRenderer[] meshes = this.gameObject.transform.GetComponentsInChildren<MeshRenderer>();

        // Declared outside the try so that the catch can put the file path in its log.
        int zoneNumber = 0;
        try
        {
            // Reads the global zone number, not Init's argument, and applies the same remapping as
            // the other two methods.
            if (S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 23 || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 29 || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 35)
            {
                zoneNumber = 23;
            }
            else if (S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 24 || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 30 || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 36)
            {
                zoneNumber = 24;
            }
            else if (S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 25 || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 31 || S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER == 37)
            {
                zoneNumber = 25;
            }
            else
            {
                zoneNumber = S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER;
            }

            // When the file is missing, the renderers keep their current values and nothing is
            // logged.
            if (!File.Exists(AssetLoad.ZoneLightJSONDataLoadToPath(zoneNumber)))
                return;

            using (StreamReader reader = new StreamReader(AssetLoad.ZoneLightJSONDataLoadToPath(zoneNumber)))
            {
                for (int i = 0; i < meshes.Length; i++)
                {
                    // Skipped renderers read no line, so the file's lines must follow the order of
                    // the remaining renderers. One renderer added or removed shifts every
                    // assignment after it.
                    if (meshes[i].name.Contains("Water"))
                        continue;

                    if (meshes[i].gameObject.layer == 14)
                        continue;
                    //한줄씩 읽어들인다.
                    string Jsonstring = reader.ReadLine();
                    LightMapData data = JsonUtility.FromJson<LightMapData>(Jsonstring);
                    // A line that parses to null leaves its renderer unchanged but still uses up
                    // that line.
                    if (data == null)
                        continue;

                    meshes[i].lightmapIndex = data.mapIndex;
                    // The four file values go into the Vector4 in the order uvX, uvY, uvW, uvH.
                    meshes[i].lightmapScaleOffset = new Vector4(data.uvX, data.uvY, data.uvW, data.uvH);
                }
                reader.Close();
            }
        }
        catch (Exception e)
        {
            // Any exception thrown while reading or parsing is logged with its message and the
            // path. Renderers handled before the failure keep their new values.
            Debug.LogError(string.Format("READJsonFile error : {0} fileName {1} ", e.Message, (AssetLoad.ZoneLightJSONDataLoadToPath(zoneNumber)).ToString()));
        }
    }

    void changeLightMapTex(int zoneNumber)
    {
        int currentZoneNumber = 0;

        // Folds zones 29/35, 30/36 and 31/37 onto 23, 24 and 25; other zones keep their own
        // number.
        if (zoneNumber == 23 || zoneNumber == 29 || zoneNumber == 35)
        {
            currentZoneNumber = 23;
        }
        else if (zoneNumber == 24 || zoneNumber == 30 || zoneNumber == 36)
        {
            currentZoneNumber = 24;
        }
        else if (zoneNumber == 25 || zoneNumber == 31 || zoneNumber == 37)
        {
            currentZoneNumber = 25;
        }
        else
        {
            currentZoneNumber = zoneNumber;
        }

        LightmapData[] tempLightmap = LightmapSettings.lightmaps;
        Texture2D tempData = null;

        // Each existing slot is cleared first, so a slot whose texture fails to load ends with no
        // color lightmap rather than the previous one. The slot count comes from the current
        // scene, and this loop adds no slots.
        for (int i = 0; i < tempLightmap.Length; i++)
        {
            tempLightmap[i].lightmapColor = null;
            tempData = AssetLoad.ZoneLightTexture2DLoad(currentZoneNumber, i);
            if (null != tempData)
                tempLightmap[i].lightmapColor = tempData;
        }
        // The edited array is written back to LightmapSettings so that the engine uses the
        // replaced textures.
        LightmapSettings.lightmaps = tempLightmap;
    }

    void changeSkyBoxMaterial(int zoneNumber)
    {
        int currentZoneNumber = 0;

        if (zoneNumber == 23 || zoneNumber == 29 || zoneNumber == 35)
        {
            currentZoneNumber = 23;
        }
        else if (zoneNumber == 24 || zoneNumber == 30 || zoneNumber == 36)
        {
            currentZoneNumber = 24;
        }
        else if (zoneNumber == 25 || zoneNumber == 31 || zoneNumber == 37)
        {
            currentZoneNumber = 25;
        }
        else
        {
            // Zones outside the three groups use the global zone number.
            currentZoneNumber = S01_GLOBAL_OBJECT.Instance.mZONE_NUMBER;
        }

        if (!UtilitySetting.CurrentMapIsDungeon(currentZoneNumber))
        {
            RenderSettings.skybox = AssetLoad.ZoneSkyMatLoad(currentZoneNumber);
            // Replaces the loaded material's shader with the one Shader.Find returns under the
            // same name.
            RenderSettings.skybox.shader = Shader.Find(RenderSettings.skybox.shader.name);
        }
    }
}
