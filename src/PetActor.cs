/*
 * Drives a pet model's Animation component with a three-state machine in which each state plays
 * the clip at the same position in the clip list. Start collects the clip names and begins idling.
 * Each routine times its clip against the shared startTime; when it ends, MotionCheck decides
 * between a random state, if the owner's action index is in a fixed set, and idle. Update watches
 * the same set and forces one random switch when the owner enters it, and ChangeState is the only
 * path between states.
 */
using UnityEngine;
using System.Collections;

public class PetActor : MonoBehaviour
{
    /// <summary>
    /// The numeric values double as indexes into animNames, so e_Idle plays the first clip, e_Act_1
    /// the second and e_Act_2 the third.
    /// </summary>
    private enum E_FSMState
    {
        e_Idle = 0,
        e_Act_1 = 1,
        e_Act_2 = 2,
    }

    // -----------------------------------------------------------------------------
    // -- 멤버 변수 --------------------------------------------------------------

    // Component Interest
    private Animation anim;

    // Resource R os D
    private string[]							animNames;				// 실행 할 Animation Name

    // 현재 상태에 필요한 타임 값
    private float								startTime;				// 상태 진입시점
    // 현재 동작중인 상태
    private E_FSMState							prevState;				// 이전 상태
    private E_FSMState							curState;				// 현재 상태

    /// <summary>
    /// Stays null until GetOwnerInfo is called, and while it is null the pet only cycles idle.
    /// </summary>
    private PlayerActor Owner = null;
    /// <summary>
    /// Edge flag for MotionActive, true while the owner is in a listed action, so the random switch
    /// fires once per entry rather than every frame.
    /// </summary>
    private bool IsMotion;
    private bool Once;
    // -----------------------------------------------------------------------------
    // -- 유니티 함수 ------------------------------------------------------------

    // Use this for initialization
    void Start()
    {
        // 연계 컴포넌트 초기화
        if(null == anim) anim = GetComponent<Animation>();

        // 모델 초기화
        animNames = new string[anim.GetClipCount()];
        int index = 0;
        // Names are stored in the order the component enumerates its clips, and that order fixes
        // the state-to-clip mapping.
        foreach(AnimationState state in anim)
        {
            animNames[index] = state.name;
            index++;
        }

        curState = E_FSMState.e_Idle;
        StartCoroutine("IdleProc");
    }

    // A pooled model comes back active without Start, and its routines stopped when it went
    // inactive, so the idle cycle starts again here.
    void OnEnable()
    {
        // On first activation OnEnable runs before Start, while animNames is still null, so this
        // check leaves that case to Start and the idle routine is not started twice.
        if(null != animNames) ChangeState(E_FSMState.e_Idle);
    }

    /// <summary>
    /// Status Change - Coroutine Call
    /// </summary>
    /// <param name="stateWill">State will.</param>
    void ChangeState(E_FSMState stateWill)
    {
        // prevState lets ActProc_1 and ActProc_2 tell a repeat of the same action from a change.
        prevState = curState;

        // 이전 상태의 루틴 종료 (끝나고도 지속되어야 하는 행동은 제외)
        switch(curState)
        {
            case E_FSMState.e_Idle:
                StopCoroutine("IdleProc");
                break;
            case E_FSMState.e_Act_1:
                StopCoroutine("ActProc_1");
                break;
            case E_FSMState.e_Act_2:
                StopCoroutine("ActProc_2");
                break;
        }

        // 현재 상태 변경
        curState = stateWill;

        // 현재의 루틴 실행
        switch(stateWill)
        {
            case E_FSMState.e_Idle:
                // The old routine was stopped above, before this start, so a switch from a state
                // to itself, as idle does after each cycle, restarts the routine instead of
                // stopping the new one.
                StartCoroutine("IdleProc");
                break;
            case E_FSMState.e_Act_1:
                StartCoroutine("ActProc_1");
                break;
            case E_FSMState.e_Act_2:
                StartCoroutine("ActProc_2");
                break;

        }
    }

    // 대기
    IEnumerator IdleProc()
    {
        startTime = Time.time;
        anim.Play(animNames[(int)curState]);
        // The int overload excludes the upper bound, so idle lingers 3 to 6 whole seconds past the
        // clip; a 2 s clip with a roll of 4 reaches the decision at 6 s.
        float AddDurationTime = Random.Range(3, 7);
        while(true)
        {
            if(Time.time - startTime >= anim[animNames[(int)curState]].length + AddDurationTime)
            {
                if(MotionCheck()) ChangeState(UsePossibleACT(curState));
                else ChangeState(E_FSMState.e_Idle);
                yield break;
            }
            yield return null;
        }
    }

    // 동작
    IEnumerator ActProc_1()
    {
        startTime = Time.time;
        // A repeat restarts the clip from its first frame with Stop and Play, while a change
        // blends from the previous clip with CrossFade.
        if(prevState == E_FSMState.e_Act_1)
        {
            anim.Stop();
            anim.Play(animNames[(int)curState]);
        }
        else anim.CrossFade(animNames[(int)curState]);
        while(true)
        {
            if(Time.time - startTime >= anim[animNames[(int)curState]].length)
            {
                if(MotionCheck()) ChangeState(UsePossibleACT(curState));
                else ChangeState(E_FSMState.e_Idle);
                yield break;
            }
            yield return null;
        }
    }
    IEnumerator ActProc_2()
    {
        startTime = Time.time;
        if(prevState == E_FSMState.e_Act_2)
        {
            anim.Stop();
            anim.Play(animNames[(int)curState]);
        }
        else anim.CrossFade(animNames[(int)curState]);
        while(true)
        {
            if(Time.time - startTime >= anim[animNames[(int)curState]].length)
            {
                if(MotionCheck()) ChangeState(UsePossibleACT(curState));
                else ChangeState(E_FSMState.e_Idle);
                yield break;
            }
            yield return null;
        }
    }

    // Update is called once per frame
    void Update()
    {
        MotionActive();
    }

    // 랜덤 애니메이션
    E_FSMState UsePossibleACT(E_FSMState stateWill)
    {
        // Draws a clip index from 0 to animNames.Length - 1 at random, so with three clips a
        // trigger can also land on idle.
        return (E_FSMState)Random.Range(0, animNames.Length);
    }

    // 플레이어 모션 액티브
    void MotionActive()
    {
        // Uses the same action indices as MotionCheck, so the two lists must be edited together.
        if(null != Owner &&
           (Owner.AvatarInfo.mG_ACTION_INFO.mIndex == 2 || Owner.AvatarInfo.mG_ACTION_INFO.mIndex == 3 || Owner.AvatarInfo.mG_ACTION_INFO.mIndex == 4 ||
            Owner.AvatarInfo.mG_ACTION_INFO.mIndex == 5 || Owner.AvatarInfo.mG_ACTION_INFO.mIndex == 34 || Owner.AvatarInfo.mG_ACTION_INFO.mIndex == 103))
        {
            if(!IsMotion)
            {
                IsMotion = true;
                ChangeState(UsePossibleACT(curState));
            }
        }
        else
        {
            // Leaving the listed actions re-arms the trigger for the next entry.
            IsMotion = false;
        }
    }

    /// <summary>
    /// Polled only when a routine ends, so the owner's action at that moment picks between another
    /// random state and idle.
    /// </summary>
    bool MotionCheck()
    {
        if(null != Owner)
        {
            if(Owner.AvatarInfo.mG_ACTION_INFO.mIndex == 2 || Owner.AvatarInfo.mG_ACTION_INFO.mIndex == 3 || Owner.AvatarInfo.mG_ACTION_INFO.mIndex == 4 ||
               Owner.AvatarInfo.mG_ACTION_INFO.mIndex == 5 || Owner.AvatarInfo.mG_ACTION_INFO.mIndex == 34 || Owner.AvatarInfo.mG_ACTION_INFO.mIndex == 103)
            {
                return true;
            }
        }
        return false;
    }

    public void GetOwnerInfo(PlayerActor actor)
    {
        Owner = actor;
    }
}
