using UnityEngine;

/// <summary>
/// Editor marker that records its position and yaw while drawing a cube and a facing line.
/// </summary>
public class NPCSpawnZone : MonoBehaviour
{
    //NPC 
    //NPC 인덱스
    public int NPC_Index;
    //몬스터 스폰 위치
    public Vector3 SpawnPos;
    //각도?
    public float Angle;

    //영역 중앙점 표시용
    public Color CubeColor = new Color(1,0.2f,0.2f,1);
    public Vector3 CubeSize = new Vector3(0.3f,0.3f,0.3f);

    public float SpawnRadius = 1;
    //방향 표시용 Forward 길이.
    public float DirectionLenth = 0.5f;

    ///영역, 대상 방향 그리기..
    private void OnDrawGizmos()
    {
        // Yaw in degrees, in the 0 to 360 range that eulerAngles gives.
        Angle = transform.eulerAngles.y;

        Gizmos.color = CubeColor;
        SpawnPos = transform.position;
        Gizmos.DrawCube(transform.position,CubeSize);
        // Line of DirectionLenth units from the position along the facing.
        Gizmos.DrawLine(transform.position, transform.forward * DirectionLenth + transform.position );


    }
}
