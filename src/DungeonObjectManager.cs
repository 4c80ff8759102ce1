/*
 * Plays the raid entrance doors in response to broadcast messages. On a start message the two big
 * doors open forward with a sound, and a coroutine waits for the length of the left big door's
 * clip before it opens the single door. On an end message the single door plays backwards, and a
 * coroutine waits for that clip's length before it closes both big doors backwards. OnEnable
 * caches the clip names and subscribes, and OnDisable unsubscribes, so each Animation needs a clip
 * assigned before the object is enabled.
 */
using UnityEngine;
using System.Collections;

public class DungeonObjectManager : MonoBehaviour
{
    private string doorAniName;
    private string doorLefeAniName;
    private string doorRightAniName;

    public Animation AnimDoor;
    public Animation AnimBigDoorLeft;
    public Animation AnimBigDoorRight;

    public GameObject ObjWallCollider;
    public float tempDoorTime = 0.2f;

    private void OnEnable()
    {
        doorAniName = AnimDoor.clip.name;
        doorLefeAniName = AnimBigDoorLeft.clip.name;
        doorRightAniName = AnimBigDoorRight.clip.name;
        BroadCastMessenger.AddListener(eMessengerType.ServerStartRaidEnter, ServerStartRaidEnter);
        BroadCastMessenger.AddListener(eMessengerType.ServerEndRaidEnter, ServerEndRaidEnter);
    }
    private void OnDisable()
    {
        BroadCastMessenger.RemoveListener(eMessengerType.ServerStartRaidEnter, ServerStartRaidEnter);
        BroadCastMessenger.RemoveListener(eMessengerType.ServerEndRaidEnter, ServerEndRaidEnter);
    }


    /// <summary>
    /// Setting speed 1 and normalizedTime 0 restarts each clip from its first frame, even if it was
    /// mid-play or running in reverse.
    /// </summary>
    void ServerStartRaidEnter()
    {
        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(VALUE.SOUND_EFF_417);
        AnimBigDoorLeft[doorLefeAniName].speed = 1f;
        AnimBigDoorLeft[doorLefeAniName].normalizedTime = 0f;
        AnimBigDoorLeft.Play();

        AnimBigDoorRight[doorRightAniName].speed = 1f;
        AnimBigDoorRight[doorRightAniName].normalizedTime = 0f;
        AnimBigDoorRight.Play();

        // Both coroutines are stopped by name before starting, so a pending close cannot play the
        // big doors backwards after an open.
        StopCoroutine("PlayReverseSecondDoorAnimation");
        StopCoroutine("PlaySecondDoorAnimation");
        // Started by name so the StopCoroutine calls with the same string can find it.
        StartCoroutine("PlaySecondDoorAnimation");
    }
    void ServerEndRaidEnter()
    {
        // Speed -1 from normalizedTime 1 plays the opening clip backwards from its last frame,
        // giving the closing motion without a separate clip.
        AnimDoor[doorAniName].speed = -1f;
        AnimDoor[doorAniName].normalizedTime = 1f;
        AnimDoor.Play();

        // Stopping the opening coroutine keeps a pending open of the single door from starting
        // after the close has begun.
        StopCoroutine("PlaySecondDoorAnimation");
        StopCoroutine("PlayReverseSecondDoorAnimation");
        StartCoroutine("PlayReverseSecondDoorAnimation");
    }
    IEnumerator PlaySecondDoorAnimation()
    {
        yield return new WaitForSeconds(AnimBigDoorLeft.clip.length);

        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(VALUE.SOUND_EFF_416);
        AnimDoor[doorAniName].speed = 1f;
        AnimDoor[doorAniName].normalizedTime = 0f;
        AnimDoor.Play();
    }
    IEnumerator PlayReverseSecondDoorAnimation()
    {
        yield return new WaitForSeconds(AnimDoor.clip.length);

        S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(VALUE.SOUND_EFF_417);
        AnimBigDoorLeft[doorLefeAniName].speed = -1f;
        AnimBigDoorLeft[doorLefeAniName].normalizedTime = 1f;
        AnimBigDoorLeft.Play();

        AnimBigDoorRight[doorRightAniName].speed = -1f;
        AnimBigDoorRight[doorRightAniName].normalizedTime = 1f;
        AnimBigDoorRight.Play();
    }
}
