using UnityEngine;

/// <summary>
/// Editor marker; while gizmos draw, it copies its own position and radius into its fields and into
/// the linked centre.
/// </summary>
public class BossSpawnZone : MonoBehaviour
{
    //보스홀더 null 아님
    //풀 생성후 사용..
    ////스폰 할 쿼터뷰 몬스터 인덱스
    public int BossIndex;

    //몬스터 스폰 위치
    public Vector3 SpawnPos;
    //스폰할 보스 수량
    public int SpawnCount;
    //메모리 풀링에서 사용됨...
    //제거했다가 지정 시간후 재생성 되는 수단...
    public float ReSpawnTime;
    //몬스터 스폰 센터?
    public BossCenterZone BossSpawnCenter;
    //센터를 기준으로 스폰할 거리...
    //랜덤함수에서 참조해서 객체 재배치.
    public float SpawnRadius;

    ///영역그리기..
    private void OnDrawGizmos()
    {
        //영역 중앙을 기준으로..
        //영역 설정 후 몬스터 배치할 랜덤 범위 기준은 센터점..
        //센터 + SpawnRadius * rand();
        if (null != BossSpawnCenter)
        {
            // Runs only in the editor gizmo pass, so SpawnPos is only as fresh as the last scene
            // repaint.
            SpawnPos = transform.position;
            BossSpawnCenter.SpawnRadius = SpawnRadius;
        }
            
    }
    
}
