using UnityEngine;

/// <summary>
/// World map of UIMap. Each zone button is named after its zone number; a click opens
/// UIMapDescription for that zone, which dims the map and shows the zone's cover through
/// setCoverMap. Each cover is named after its zone number too.
/// </summary>
public class WorldMapPortal : MonoBehaviour
{
    public UITexture WorldTotalMap;             // 월드맵 전체 이미지
    public UISprite[] CoverMaps;                // 지역 선택 표시
    public UIMapDescription MapDescription;     // 지역 설명

    public void Initialize()
    {
        reset();
    }

    public void Reset()
    {
        reset();
    }

    /// <summary>
    /// The map always opens with no zone chosen.
    /// </summary>
    public void SetActive(bool isActive)
    {
        if (isActive)
            closeDescription();

        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, gameObject);
    }

    public void OnClickZone(GameObject zoneObj)
    {
        int zoneIndex;
        if (!int.TryParse(zoneObj.name, out zoneIndex))
            return;

        if (null != MapDescription)
            MapDescription.SetActive(true, zoneIndex);
    }

    public void InitCoverMap()
    {
        for (int i = 0; i < CoverMaps.Length; i++)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, CoverMaps[i].gameObject);
        }
    }

    /// <summary>
    /// Dims the whole map and lights only the chosen zone's cover.
    /// </summary>
    public void setCoverMap(int zoneIndex)
    {
        WorldTotalMap.color = Color.gray;

        for (int i = 0; i < CoverMaps.Length; i++)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(CoverMaps[i].name == zoneIndex.ToString(), CoverMaps[i].gameObject);
        }
    }

    private void closeDescription()
    {
        // Hiding the description also undims the map and clears the covers.
        if (null != MapDescription)
        {
            MapDescription.SetActive(false, 0);
        }
        else
        {
            WorldTotalMap.color = Color.white;
            InitCoverMap();
        }
    }

    /// <summary>
    /// UIMap shows the minimap first, so the world map starts hidden.
    /// </summary>
    private void reset()
    {
        closeDescription();
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, gameObject);
    }
}
