using System.Collections.Generic;
using UnityEngine;

//그리기 용
public class EnemyCenterZone : MonoBehaviour
{
    /// <summary>
    /// Holds no gizmo code of its own here; its radius is written by the linked EnemySpawnZone.
    /// </summary>
    public EnemySpawnZone EnemySpawnzone;
    int TempSpawnCount;
    Vector3 randTempValue;
    Vector3 randRadius;
    //랜덤 위치 정해서 저장,
    List<Vector3> RandPos;

    //영역 중앙점 표시용
    public Color CubeColor = new Color(1,0.2f,0.2f,1);
    //행동 범위 cube 컬러
    public Color SpawnRadiusColor = new Color(0.5f,0.5f,0.5f,1);
    /// <summary>
    /// Size of the cube marking the zone centre.
    /// </summary>
    public Vector3 CubeSize = new Vector3(0.3f,0.3f,0.3f);
    //몬스터 최대 행동 범위
    public float SpawnRadius = 1;
}
