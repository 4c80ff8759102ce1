using UnityEngine;

/// <summary>
/// Editor marker for a portal; like NPCSpawnZone it records its position and yaw on each gizmo
/// pass.
/// </summary>
public class PortalSpawnZone : MonoBehaviour
{
    //이동할 타겟 및 포탈 타겟
    public int To_Zone_Index;
    public int To_Zone_Portal_Index;
    //포탈 입장 최소 레벨 제한
    public int Limit_Lv;
    //포탈 인덱스
    public int Portal_Index;

    //포탈 위치
    public Vector3 SpawnPos;
    //포탈 각도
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
        Gizmos.DrawCube(transform.position, CubeSize);
        // Line of DirectionLenth units from the position along the facing.
        Gizmos.DrawLine(transform.position, transform.forward * DirectionLenth + transform.position );

    }
}
