/*
 * Marks one enemy on the minimap. Initialize stores the terrain size and minimap size, and
 * SetActivePoints converts that enemy's local position into minimap coordinates and shows the
 * marker in red. Reset and initialize hide the marker, turn it white and set EnemyIndex to -1.
 */
using UnityEngine;

public class UIMinimapEnemyPoint : MonoBehaviour
{
    UISprite _pointSpr;
    Vector3 _currTerrainSize;
    Vector3 _miniMapTextureSize;

    public bool IsActive
    {
        get;
        private set;
    }
    public int EnemyIndex = 0;
    public Vector3 POS = Vector3.zero;
    
    /// <summary>
    /// Returns without change if the enemy list is null, or if the entry is null or not valid.
    /// Initialize must run first so the sizes are set.
    /// </summary>
    public void SetActivePoints( int enemyIndex)
    {
        if (InGameManager.Instance.Enemys == null)
            return;
        if (null == InGameManager.Instance.Enemys[enemyIndex])
            return;
        if (!InGameManager.Instance.Enemys[enemyIndex].mValidState)
            return;


        EnemyIndex = enemyIndex;
        // Scales by ratio: an enemy at x = 250 on terrain 500 wide with a map 200 wide gets POS.x
        // = 100. World z maps to the map's y.
        POS = new Vector3(
                    (InGameManager.Instance.Enemys[EnemyIndex].transform.localPosition.x / _currTerrainSize.x) * _miniMapTextureSize.x,
                    (InGameManager.Instance.Enemys[EnemyIndex].transform.localPosition.z / _currTerrainSize.z) * _miniMapTextureSize.y, 0);

        setActive(true);
    }

    /// <summary>
    /// Initialize 
    /// </summary>
    /// <param name="terrainSize"> Terrain : _terrain.terrainData.size </param>
    /// <param name="mapSize"> 정보 UI 사이즈 : _spriteMap.localSize</param>

    public void Initialize(Vector3 terrainSize, Vector3 mapSize)
    {
        _currTerrainSize = terrainSize;
        _miniMapTextureSize = mapSize;

        initialize();
    }

    public void Reset()
    {
        reset();
    }

   

    #region Private Method
    void initialize()
    {
        reset();
    }

    void setActive(bool isActive)
    {
        IsActive = isActive;
        if (null != _pointSpr)
        {
            if (!isActive)
                _pointSpr.color = Color.white;
            else
                _pointSpr.color = Color.red;
        }
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, gameObject);
    }

    void reset()
    {
        EnemyIndex = -1;
        POS = Vector3.zero;
        // _pointSpr is fetched only here, so setActive can recolor the sprite only after
        // Initialize or Reset has run.
        _pointSpr = GetComponent<UISprite>();
        setActive(false);
    }
    #endregion
}
