using UnityEngine;

//그리기 용
public class BossCenterZone : MonoBehaviour
{
    //영역 중앙점 표시용
    public Color CubeColor = new Color(1,0.2f,0.2f,1);
    //보스 전체 영역 범위
    public Color SpawnRadiusColor = new Color(0.5f,0.5f,0.5f,1);
    /// <summary>
    /// Size of the cube marking the zone centre.
    /// </summary>
    public Vector3 CubeSize = new Vector3(0.3f,0.3f,0.3f);
    //연관되어있는 보스 스폰존의 최대 스폰 범위
    //참조해서 자기 영역을 표시(gizmos)
    public float SpawnRadius = 1;
}
