/*
 * Turns touch or keyboard input into an on-screen joystick reading, rotation and pinch-zoom state,
 * and tap-to-select picking of scene objects. Each frame Update branches on the device state. On
 * mobile it runs picking, the joystick, rotation-touch tracking and pinch zoom, in that order. On
 * PC it picks on left mouse release and maps W/A/S/D combinations to one of eight fixed joystick
 * directions. The joystick result is published through the public mMOVE_TOUCH_* fields, while zoom
 * values are written into the main camera's S12_CAMERA_OBJECT. Initialize must run first; it sets
 * the singleton, finds the UI camera and, on mobile, attaches the press and release triggers that
 * set isPressed and isRotated.
 */
using UnityEngine;

// 이동 조작부 제어 //
public class MoveController : MonoBehaviour
{
    /// <summary>
    /// Assigned only in Initialize, so it stays null until Initialize has run.
    /// </summary>
    public static MoveController Instance;

    /// <summary>
    /// Converts touch positions to UI world space and casts the first picking ray. When
    /// UIController exists, initialize overwrites any inspector value with UIController's first
    /// child camera.
    /// </summary>
    public Camera mUI_CAMERA;

    /// <summary>
    /// Outer joystick base. Its position is the joystick centre, and its BoxCollider sets how far
    /// the knob may travel: bounds on mobile, size on PC.
    /// </summary>
    public GameObject mUI_CONTROL_S_001;

    /// <summary>
    /// Inner joystick knob, moved to show the stick direction. It snaps back onto the base whenever
    /// resetMoveControll runs.
    /// </summary>
    public GameObject mUI_CONTROL_S_002;

    //터치 인덱스
    public int mCurrMoveTouchIndex;

    /// <summary>
    /// Scratch values shared by the mobile and keyboard joystick paths: the last touch point, the
    /// knob position, the offset from centre and the angle in radians. resetMoveControll clears
    /// them.
    /// </summary>
    private Vector2 tTouchPosition;
    private Vector3 tPressPosition;
    /// <summary>
    /// World-space bounds of the base collider, captured once in initialize on mobile. They decide
    /// which touches belong to the joystick, and the copy is not refreshed afterwards.
    /// </summary>
    private Bounds tBoxBounds;
    private Vector3 tVector;
    private float tAngle;

    /// <summary>
    /// Fraction of the base half-width the knob may travel. With a base 200 units wide, the travel
    /// radius is 200 * 0.5 * 0.6 = 60.
    /// </summary>
    float JOYPAD_LIMIT_RADIUS_RATIO = 0.6f;
    /// <summary>
    /// Knob position on the travel circle for the current angle: the centre plus the radius times
    /// cos and sin.
    /// </summary>
    float tXLimit;
    float tYLimit;

    //모바일 조이스틱 상태변수
    public bool mMOVE_TOUCH_STATE;
    //모바일 조이스틱 인덱스
    public int mMOVE_TOUCH_INDEX;
    //모바일 조이스틱 좌표
    public Vector2 mMOVE_TOUCH_COORD;
    //모바일 조이스틱 조작각
    public float mMOVE_TOUCH_ANGLE;



    /// <summary>
    /// Set by the base's press trigger and cleared on release or reset. moveControll does nothing
    /// while it is false.
    /// </summary>
    bool isPressed;

    /// <summary>
    /// Accumulates scaled frame time while the rotation area is held. It is zeroed after a pick,
    /// and once when all touches lift. pickingControll compares it against 0.15.
    /// </summary>
    float _deltaPikingTime;

    bool isZoomed;
    /// <summary>
    /// Last pinch-distance change that triggered a zoom step. A later change must differ from it in
    /// size by more than 10 pixels to trigger another step.
    /// </summary>
    float zoomCollection;

    /// <summary>
    /// True while the full-screen rotation collider is pressed. rotContoll only runs while it is
    /// set.
    /// </summary>
    public bool isRotated;
    /// <summary>
    /// Touch index taken as the rotation finger, or -1 when none. moveControll and pickingControll
    /// skip this index.
    /// </summary>
    public int mCurrRotTouchIndex;

    /// <summary>
    /// Index of the last touch passed to Picking, or -1 after all fingers have lifted.
    /// </summary>
    int mPrevToucnt;

    /// <summary>
    /// Invisible cube created by Picking for hit tests and destroyed at its end. The finder methods
    /// only test while it exists.
    /// </summary>
    GameObject cube;

    #region 초기화 && 리셋
    /// <summary>
    /// Registers the singleton and then runs the private setup. The UI camera, the base bounds and
    /// the touch triggers are only ready after this call.
    /// </summary>
    public void Initialize()
    {
        Instance = this;

        initialize();
    }

    /// <summary>
    /// Clears joystick, rotation and zoom state together. On mobile, Update calls it on every frame
    /// a UI is open, so no held input carries over when the UI closes.
    /// </summary>
    public void Reset()
    {
        resetMoveControll();
        resetRotControll();
        resetZoomControll();
    }
    #endregion

    /// <summary>
    /// Bound to the base's onPress trigger by the method name string in initialize, so a rename
    /// must also change that string.
    /// </summary>
    public void OnPressedMoveTouch()
    {
        isPressed = true;
    }

    /// <summary>
    /// Releasing the base drops isPressed and recentres the knob through resetMoveControll.
    /// </summary>
    public void OnReleasedMoveTouch()
    {
        isPressed = false;
        resetMoveControll();
    }

    /// <summary>
    /// Bound by name to the press trigger of the full-screen collider added in initialize.
    /// </summary>
    public void OnPressedRotTouch()
    {
        isRotated = true;
    }

    /// <summary>
    /// Releasing the rotation area ends rotation and also clears zoom, so a pinch stops once the
    /// screen is released.
    /// </summary>
    public void OnReleasedRotTouch()
    {
        isRotated = false;
        resetRotControll();

        resetZoomControll();
    }

    /// <summary>
    /// A mPRESENT_DEVICE_STATE of 1 selects the touch path; any other value selects the keyboard
    /// and mouse path.
    /// </summary>
    private void Update()
    {
        if (S01_GLOBAL_OBJECT.Instance.mPRESENT_DEVICE_STATE == 1)   //모바일.
        {
            // UI가 켜진 상태에선 조작을 막습니다.
            if (UIController.Instance.IsOpenUI())
            {
                // Resetting here, rather than only returning, also recentres the knob and zeroes
                // camera zoom while the UI is up.
                Reset();
                return;
            }
            else if (InGameManager.Instance != null && InGameManager.Instance.mAUTO_COMBAT_STATE == false)//[170628-Modify: 전투모드에서 타겟고정입다.]
            {
                // Picking runs only while auto combat is off. It runs before moveControll and
                // rotContoll, so it sees the move and rotation touch indices left from the
                // previous frame.
                pickingControll();
            }

            // The order matters: zoomControll reads mMOVE_TOUCH_STATE, which moveControll has just
            // set this frame.
            moveControll();

            rotContoll();

            zoomControll();
        }
        else	//PC
        {
            // UI가 켜진 상태에선 조작을 막습니다.
            if (UIController.Instance.IsOpenUI())
            {
                // On PC an open UI only skips input handling; the joystick fields keep whatever
                // the last frame wrote.
                return;
            }
            else if (Input.GetMouseButtonUp(0) && InGameManager.Instance != null && InGameManager.Instance.mAUTO_COMBAT_STATE == false)//[170628-Modify: 전투모드에서 타겟고정입다.]
            {
                // Passing -1 makes the finder methods use the mouse position instead of a touch.
                Picking(-1);
            }


            // Each branch matches one exact key combination. Only the four single keys and the
            // four adjacent pairs match. Anything else, including opposite keys such as W+S or
            // three keys at once, falls to the final else and stops movement. W alone places a
            // virtual touch 100 units above the base centre.
            if (Input.GetKey(KeyCode.W) && !Input.GetKey(KeyCode.D) && !Input.GetKey(KeyCode.S) && !Input.GetKey(KeyCode.A))
            {
                tTouchPosition = new Vector2((mUI_CONTROL_S_001.transform.localPosition.x), mUI_CONTROL_S_001.transform.localPosition.y + 100.0f);
                tPressPosition = new Vector3(tTouchPosition.x, tTouchPosition.y, 0.0f);
                tVector = tPressPosition - new Vector3(mUI_CONTROL_S_001.transform.localPosition.x, mUI_CONTROL_S_001.transform.localPosition.y, 0.0f);
                // Atan2 of the offset (0, 100) gives pi/2, which is reported as 90 degrees.
                tAngle = Mathf.Atan2(tVector.y, tVector.x);

                // The knob goes onto the travel circle whatever the size of the 100-unit offset. A
                // base collider 200 wide gives a radius of 60, so the knob sits at the centre plus
                // (0, 60). These values are local positions, unlike the world positions used on
                // mobile.
                tXLimit = Mathf.Cos(tAngle) * (mUI_CONTROL_S_001.GetComponent<BoxCollider>().size.x * 0.5f * JOYPAD_LIMIT_RADIUS_RATIO) + (mUI_CONTROL_S_001.transform.localPosition.x);
                tYLimit = Mathf.Sin(tAngle) * (mUI_CONTROL_S_001.GetComponent<BoxCollider>().size.x * 0.5f * JOYPAD_LIMIT_RADIUS_RATIO) + (mUI_CONTROL_S_001.transform.localPosition.y);
                tPressPosition = new Vector3(tXLimit, tYLimit, 0.0f);

                mUI_CONTROL_S_002.transform.localPosition = tPressPosition;

                mMOVE_TOUCH_STATE = true;
                // The keyboard path always reports index 0, while the touch path reports a
                // fingerId.
                mMOVE_TOUCH_INDEX = 0;
                mMOVE_TOUCH_COORD = tTouchPosition;
                mMOVE_TOUCH_ANGLE = tAngle * Mathf.Rad2Deg;
                // Atan2 returns values from -pi to pi; adding 360 maps negative degrees into 0 to
                // 360.
                if (mMOVE_TOUCH_ANGLE < 0.0f)
                {
                    mMOVE_TOUCH_ANGLE += 360.0f;
                }
            }
            else if (Input.GetKey(KeyCode.W) && Input.GetKey(KeyCode.D) && !Input.GetKey(KeyCode.S) && !Input.GetKey(KeyCode.A))
            {
                // W+D uses the offset (100, 100), giving 45 degrees.
                tTouchPosition = new Vector2((mUI_CONTROL_S_001.transform.localPosition.x + 100.0f), mUI_CONTROL_S_001.transform.localPosition.y + 100.0f);
                tPressPosition = new Vector3(tTouchPosition.x, tTouchPosition.y, 0.0f);
                tVector = tPressPosition - new Vector3(mUI_CONTROL_S_001.transform.localPosition.x, mUI_CONTROL_S_001.transform.localPosition.y, 0.0f);
                tAngle = Mathf.Atan2(tVector.y, tVector.x);

                tXLimit = Mathf.Cos(tAngle) * (mUI_CONTROL_S_001.GetComponent<BoxCollider>().size.x * 0.5f * JOYPAD_LIMIT_RADIUS_RATIO) + (mUI_CONTROL_S_001.transform.localPosition.x);
                tYLimit = Mathf.Sin(tAngle) * (mUI_CONTROL_S_001.GetComponent<BoxCollider>().size.x * 0.5f * JOYPAD_LIMIT_RADIUS_RATIO) + (mUI_CONTROL_S_001.transform.localPosition.y);
                tPressPosition = new Vector3(tXLimit, tYLimit, 0.0f);

                mUI_CONTROL_S_002.transform.localPosition = tPressPosition;

                mMOVE_TOUCH_STATE = true;
                mMOVE_TOUCH_INDEX = 0;
                mMOVE_TOUCH_COORD = tTouchPosition;
                mMOVE_TOUCH_ANGLE = tAngle * Mathf.Rad2Deg;
                if (mMOVE_TOUCH_ANGLE < 0.0f)
                {
                    mMOVE_TOUCH_ANGLE += 360.0f;
                }
            }
            else if (!Input.GetKey(KeyCode.W) && Input.GetKey(KeyCode.D) && !Input.GetKey(KeyCode.S) && !Input.GetKey(KeyCode.A))
            {
                // D alone gives atan2(0, 100) = 0 degrees.
                tTouchPosition = new Vector2((mUI_CONTROL_S_001.transform.localPosition.x + 100.0f), mUI_CONTROL_S_001.transform.localPosition.y);
                tPressPosition = new Vector3(tTouchPosition.x, tTouchPosition.y, 0.0f);
                tVector = tPressPosition - new Vector3(mUI_CONTROL_S_001.transform.localPosition.x, mUI_CONTROL_S_001.transform.localPosition.y, 0.0f);
                tAngle = Mathf.Atan2(tVector.y, tVector.x);

                tXLimit = Mathf.Cos(tAngle) * (mUI_CONTROL_S_001.GetComponent<BoxCollider>().size.x * 0.5f * JOYPAD_LIMIT_RADIUS_RATIO) + (mUI_CONTROL_S_001.transform.localPosition.x);
                tYLimit = Mathf.Sin(tAngle) * (mUI_CONTROL_S_001.GetComponent<BoxCollider>().size.x * 0.5f * JOYPAD_LIMIT_RADIUS_RATIO) + (mUI_CONTROL_S_001.transform.localPosition.y);
                tPressPosition = new Vector3(tXLimit, tYLimit, 0.0f);

                mUI_CONTROL_S_002.transform.localPosition = tPressPosition;

                mMOVE_TOUCH_STATE = true;
                mMOVE_TOUCH_INDEX = 0;
                mMOVE_TOUCH_COORD = tTouchPosition;
                mMOVE_TOUCH_ANGLE = tAngle * Mathf.Rad2Deg;
                if (mMOVE_TOUCH_ANGLE < 0.0f)
                {
                    mMOVE_TOUCH_ANGLE += 360.0f;
                }
            }
            else if (!Input.GetKey(KeyCode.W) && Input.GetKey(KeyCode.D) && Input.GetKey(KeyCode.S) && !Input.GetKey(KeyCode.A))
            {
                // D+S uses the offset (100, -100): atan2 gives -45, which wraps to 315.
                tTouchPosition = new Vector2((mUI_CONTROL_S_001.transform.localPosition.x + 100.0f), mUI_CONTROL_S_001.transform.localPosition.y - 100.0f);
                tPressPosition = new Vector3(tTouchPosition.x, tTouchPosition.y, 0.0f);
                tVector = tPressPosition - new Vector3(mUI_CONTROL_S_001.transform.localPosition.x, mUI_CONTROL_S_001.transform.localPosition.y, 0.0f);
                tAngle = Mathf.Atan2(tVector.y, tVector.x);

                tXLimit = Mathf.Cos(tAngle) * (mUI_CONTROL_S_001.GetComponent<BoxCollider>().size.x * 0.5f * JOYPAD_LIMIT_RADIUS_RATIO) + (mUI_CONTROL_S_001.transform.localPosition.x);
                tYLimit = Mathf.Sin(tAngle) * (mUI_CONTROL_S_001.GetComponent<BoxCollider>().size.x * 0.5f * JOYPAD_LIMIT_RADIUS_RATIO) + (mUI_CONTROL_S_001.transform.localPosition.y);
                tPressPosition = new Vector3(tXLimit, tYLimit, 0.0f);

                mUI_CONTROL_S_002.transform.localPosition = tPressPosition;

                mMOVE_TOUCH_STATE = true;
                mMOVE_TOUCH_INDEX = 0;
                mMOVE_TOUCH_COORD = tTouchPosition;
                mMOVE_TOUCH_ANGLE = tAngle * Mathf.Rad2Deg;
                if (mMOVE_TOUCH_ANGLE < 0.0f)
                {
                    mMOVE_TOUCH_ANGLE += 360.0f;
                }
            }
            else if (!Input.GetKey(KeyCode.W) && !Input.GetKey(KeyCode.D) && Input.GetKey(KeyCode.S) && !Input.GetKey(KeyCode.A))
            {
                // S alone gives -90, which wraps to 270.
                tTouchPosition = new Vector2((mUI_CONTROL_S_001.transform.localPosition.x), mUI_CONTROL_S_001.transform.localPosition.y - 100.0f);
                tPressPosition = new Vector3(tTouchPosition.x, tTouchPosition.y, 0.0f);
                tVector = tPressPosition - new Vector3(mUI_CONTROL_S_001.transform.localPosition.x, mUI_CONTROL_S_001.transform.localPosition.y, 0.0f);
                tAngle = Mathf.Atan2(tVector.y, tVector.x);

                tXLimit = Mathf.Cos(tAngle) * (mUI_CONTROL_S_001.GetComponent<BoxCollider>().size.x * 0.5f * JOYPAD_LIMIT_RADIUS_RATIO) + (mUI_CONTROL_S_001.transform.localPosition.x);
                tYLimit = Mathf.Sin(tAngle) * (mUI_CONTROL_S_001.GetComponent<BoxCollider>().size.x * 0.5f * JOYPAD_LIMIT_RADIUS_RATIO) + (mUI_CONTROL_S_001.transform.localPosition.y);
                tPressPosition = new Vector3(tXLimit, tYLimit, 0.0f);

                mUI_CONTROL_S_002.transform.localPosition = tPressPosition;

                mMOVE_TOUCH_STATE = true;
                mMOVE_TOUCH_INDEX = 0;
                mMOVE_TOUCH_COORD = tTouchPosition;
                mMOVE_TOUCH_ANGLE = tAngle * Mathf.Rad2Deg;
                if (mMOVE_TOUCH_ANGLE < 0.0f)
                {
                    mMOVE_TOUCH_ANGLE += 360.0f;
                }
            }
            else if (!Input.GetKey(KeyCode.W) && !Input.GetKey(KeyCode.D) && Input.GetKey(KeyCode.S) && Input.GetKey(KeyCode.A))
            {
                // S+A gives -135, which wraps to 225.
                tTouchPosition = new Vector2((mUI_CONTROL_S_001.transform.localPosition.x - 100.0f), mUI_CONTROL_S_001.transform.localPosition.y - 100.0f);
                tPressPosition = new Vector3(tTouchPosition.x, tTouchPosition.y, 0.0f);
                tVector = tPressPosition - new Vector3(mUI_CONTROL_S_001.transform.localPosition.x, mUI_CONTROL_S_001.transform.localPosition.y, 0.0f);
                tAngle = Mathf.Atan2(tVector.y, tVector.x);

                tXLimit = Mathf.Cos(tAngle) * (mUI_CONTROL_S_001.GetComponent<BoxCollider>().size.x * 0.5f * JOYPAD_LIMIT_RADIUS_RATIO) + (mUI_CONTROL_S_001.transform.localPosition.x);
                tYLimit = Mathf.Sin(tAngle) * (mUI_CONTROL_S_001.GetComponent<BoxCollider>().size.x * 0.5f * JOYPAD_LIMIT_RADIUS_RATIO) + (mUI_CONTROL_S_001.transform.localPosition.y);
                tPressPosition = new Vector3(tXLimit, tYLimit, 0.0f);

                mUI_CONTROL_S_002.transform.localPosition = tPressPosition;

                mMOVE_TOUCH_STATE = true;
                mMOVE_TOUCH_INDEX = 0;
                mMOVE_TOUCH_COORD = tTouchPosition;
                mMOVE_TOUCH_ANGLE = tAngle * Mathf.Rad2Deg;
                if (mMOVE_TOUCH_ANGLE < 0.0f)
                {
                    mMOVE_TOUCH_ANGLE += 360.0f;
                }
            }
            else if (!Input.GetKey(KeyCode.W) && !Input.GetKey(KeyCode.D) && !Input.GetKey(KeyCode.S) && Input.GetKey(KeyCode.A))
            {
                // A alone gives atan2(0, -100) = pi, which is 180 degrees.
                tTouchPosition = new Vector2((mUI_CONTROL_S_001.transform.localPosition.x - 100.0f), mUI_CONTROL_S_001.transform.localPosition.y);
                tPressPosition = new Vector3(tTouchPosition.x, tTouchPosition.y, 0.0f);
                tVector = tPressPosition - new Vector3(mUI_CONTROL_S_001.transform.localPosition.x, mUI_CONTROL_S_001.transform.localPosition.y, 0.0f);
                tAngle = Mathf.Atan2(tVector.y, tVector.x);

                tXLimit = Mathf.Cos(tAngle) * (mUI_CONTROL_S_001.GetComponent<BoxCollider>().size.x * 0.5f * JOYPAD_LIMIT_RADIUS_RATIO) + (mUI_CONTROL_S_001.transform.localPosition.x);
                tYLimit = Mathf.Sin(tAngle) * (mUI_CONTROL_S_001.GetComponent<BoxCollider>().size.x * 0.5f * JOYPAD_LIMIT_RADIUS_RATIO) + (mUI_CONTROL_S_001.transform.localPosition.y);
                tPressPosition = new Vector3(tXLimit, tYLimit, 0.0f);

                mUI_CONTROL_S_002.transform.localPosition = tPressPosition;

                mMOVE_TOUCH_STATE = true;
                mMOVE_TOUCH_INDEX = 0;
                mMOVE_TOUCH_COORD = tTouchPosition;
                mMOVE_TOUCH_ANGLE = tAngle * Mathf.Rad2Deg;
                if (mMOVE_TOUCH_ANGLE < 0.0f)
                {
                    mMOVE_TOUCH_ANGLE += 360.0f;
                }
            }
            else if (Input.GetKey(KeyCode.W) && !Input.GetKey(KeyCode.D) && !Input.GetKey(KeyCode.S) && Input.GetKey(KeyCode.A))
            {
                // W+A uses the offset (-100, 100), giving 135 degrees.
                tTouchPosition = new Vector2((mUI_CONTROL_S_001.transform.localPosition.x - 100.0f), mUI_CONTROL_S_001.transform.localPosition.y + 100.0f);
                tPressPosition = new Vector3(tTouchPosition.x, tTouchPosition.y, 0.0f);
                tVector = tPressPosition - new Vector3(mUI_CONTROL_S_001.transform.localPosition.x, mUI_CONTROL_S_001.transform.localPosition.y, 0.0f);
                tAngle = Mathf.Atan2(tVector.y, tVector.x);

                tXLimit = Mathf.Cos(tAngle) * (mUI_CONTROL_S_001.GetComponent<BoxCollider>().size.x * 0.5f * JOYPAD_LIMIT_RADIUS_RATIO) + (mUI_CONTROL_S_001.transform.localPosition.x);
                tYLimit = Mathf.Sin(tAngle) * (mUI_CONTROL_S_001.GetComponent<BoxCollider>().size.x * 0.5f * JOYPAD_LIMIT_RADIUS_RATIO) + (mUI_CONTROL_S_001.transform.localPosition.y);
                tPressPosition = new Vector3(tXLimit, tYLimit, 0.0f);

                mUI_CONTROL_S_002.transform.localPosition = tPressPosition;

                mMOVE_TOUCH_STATE = true;
                mMOVE_TOUCH_INDEX = 0;
                mMOVE_TOUCH_COORD = tTouchPosition;
                mMOVE_TOUCH_ANGLE = tAngle * Mathf.Rad2Deg;
                if (mMOVE_TOUCH_ANGLE < 0.0f)
                {
                    mMOVE_TOUCH_ANGLE += 360.0f;
                }
            }
            else
            {
                // When no valid combination is held, the stick is reported as released. The knob
                // object stays where the last branch placed it.
                mMOVE_TOUCH_STATE = false;
                mMOVE_TOUCH_INDEX = 0;
                mMOVE_TOUCH_COORD = new Vector2(0.0f, 0.0f);
                mMOVE_TOUCH_ANGLE = 0.0f;
            }
        }
    }

    #region 기본함수
    // 초기화
    void initialize()
    {
        // When UIController is missing, the inspector value of mUI_CAMERA is kept.
        if (null != UIController.Instance)
        {
            mUI_CAMERA = UIController.Instance.transform.GetChild(0).GetComponent<Camera>();
        }

        // All touch wiring is mobile-only. On PC the base gets no triggers and tBoxBounds keeps
        // its default value.
        if (S01_GLOBAL_OBJECT.Instance.mPRESENT_DEVICE_STATE == 1) // Mobile
        {
            // 줌기능 사용시 좌우 회전을 막음
            InGameManager.Instance.MainCamera.GetComponent<S12_CAMERA_OBJECT>().allowRotationRight = false;

            // 이동조작부의 큰원에 대한 터치 이벤트 생성 //
            if (null != mUI_CONTROL_S_001)
            {
                // Press and release on the base drive isPressed through the handlers named in
                // these strings.
                UIEventTrigger tUIEventTrigger = mUI_CONTROL_S_001.AddComponent<UIEventTrigger>();
                if (null != tUIEventTrigger)
                {
                    tUIEventTrigger.onPress.Add(new EventDelegate(this, "OnPressedMoveTouch"));
                    tUIEventTrigger.onRelease.Add(new EventDelegate(this, "OnReleasedMoveTouch"));
                }
            }

            // 회전조작부에 대한 터치 이벤트 생성 입니다.
            if (null != UIInGame.Instance.gameObject)
            {
                // A collider the size of the screen, with its centre moved to z 10, gives the
                // in-game UI object a press area that drives isRotated.
                BoxCollider collider = UIInGame.Instance.gameObject.AddComponent<BoxCollider>();
                collider.center = new Vector3(0, 0, 10);
                collider.size = new Vector3(Screen.width, Screen.height, 0);

                UIEventTrigger tUIEventTrigger = UIInGame.Instance.gameObject.AddComponent<UIEventTrigger>();
                if (null != tUIEventTrigger)
                {
                    tUIEventTrigger.onPress.Add(new EventDelegate(this, "OnPressedRotTouch"));
                    tUIEventTrigger.onRelease.Add(new EventDelegate(this, "OnReleasedRotTouch"));
                }
            }

            // Centres the knob and takes the snapshot of the base bounds that moveControll and
            // rotContoll use to tell joystick touches from other touches.
            mUI_CONTROL_S_002.transform.localPosition = mUI_CONTROL_S_001.transform.localPosition;
            tBoxBounds = mUI_CONTROL_S_001.GetComponent<BoxCollider>().bounds;
            JOYPAD_LIMIT_RADIUS_RATIO = 0.6f;

            mPrevToucnt = 0;

            resetMoveControll();
            resetZoomControll();
            resetRotControll();
        }

        // The picking timer starts at zero on both platforms.
        _deltaPikingTime = 0;
    }
        #region 터치 찾기
        /// <summary>
        /// First casts the input position through the UI camera. A hit on a collider whose name
        /// contains obj_hp, or on any layer-8 object not named InGameMainUIFourth, counts as a UI
        /// tap and ends picking. Otherwise a temporary cube is created, and the finders try
        /// players, enemies, items and NPCs in that order. The first match goes to
        /// InGameManager.SetPickingTarget with its target type.
        /// </summary>
        void Picking(int newTouchIndex)
    {
        if (null == InGameManager.Instance) return;
        // Nothing is picked when player slot 0 is empty or its HP is zero or below.
        if (null == InGameManager.Instance.Players[0]) return;
        if (InGameManager.Instance.Players[0].AvatarInfo.mLifeInfo[(int)csAvatarInfo.eLifeStatus.HP] <= 0) return;

        Ray mouseRay = new Ray();
        // 모바일
        if (S01_GLOBAL_OBJECT.Instance.mPRESENT_DEVICE_STATE == 1)
        {
            // Mobile uses the given touch index; PC always uses the mouse position, whatever index
            // was passed.
            mouseRay = mUI_CAMERA.ScreenPointToRay(Input.GetTouch(newTouchIndex).position);
        }
        // PC
        else
        {
            mouseRay = mUI_CAMERA.ScreenPointToRay(Input.mousePosition);
        }
        RaycastHit hit;

        // 광선 부딪힌 충돌체 검출
        if (Physics.Raycast(mouseRay, out hit, float.PositiveInfinity))
        {
            if (hit.collider.gameObject.name.Contains("obj_hp"))
                return;

            if (!hit.collider.gameObject.name.Contains("InGameMainUIFourth") && hit.collider.gameObject.layer == 8)//[170619-Modify:InGame State페이스 고려]
                return;
        }

        GameObject tTang = null;
        // CreatePrimitive gives the cube a BoxCollider and the name Cube, which the finders match
        // on. Its renderer is switched off so it is never drawn.
        cube = GameObject.CreatePrimitive(PrimitiveType.Cube);
        cube.GetComponent<MeshRenderer>().enabled = false;

        // The loop body runs once. Each break leaves after the first successful finder, so the
        // order of the finders sets their priority.
        while (true)
        {
            // 1. 대상으로 Player object Collider 검출
            if (GetFindPlayerPicking(newTouchIndex, out tTang))
            {
                InGameManager.Instance.SetPickingTarget((int)csBattleEnum.eTargetType.Hero, tTang);
                break;
            }
            // 2. 대상으로 Enemys object Collider 검출
            else if (GetFindEnemyPicking(newTouchIndex, out tTang))
            {
                InGameManager.Instance.SetPickingTarget((int)csBattleEnum.eTargetType.Enemy, tTang);
                break;
            }
            // 3. 대상으로 ITEM object Collider 검출
            else if (GetFindITEMPicking(newTouchIndex, out tTang))
            {
                InGameManager.Instance.SetPickingTarget((int)csBattleEnum.eTargetType.ITEM, tTang);
                break;
            }
            // 4. 대상으로 NPC object Collider 검출
            else if (GetFindNPCPicking(newTouchIndex, out tTang))
            {
                InGameManager.Instance.SetPickingTarget((int)csBattleEnum.eTargetType.NPC, tTang);
                break;
            }
            break;
        }


        // Clearing the field also turns off the finders' cube tests until the next Picking call.
        if (null != cube)
        {
            Destroy(cube);
            cube = null;
        }
    }

        #region 1. Player object Collider 검출
    /// <summary>
    /// Moves the shared cube over each valid player in turn. The cube is sized to the player's
    /// diameter and height and raised by half the height so it covers the body. A ray from the main
    /// camera is then cast, and the first index whose ray hits an object named Cube is chosen.
    /// Example: a player at y 0 with height 2 and radius 0.5 gets a 1x2x1 cube centred at y 1.
    /// </summary>
    bool GetFindPlayerPicking(int newTouchIndex, out GameObject TargetObj)
    {
        TargetObj = null;

        if (InGameManager.Instance.Players == null)
        {
            return false;
        }

        int tPlayerList = -1;

        Ray mouseRays = new Ray();
        // PC
        if (newTouchIndex == -1)
        {
            // These rays use Camera.main, while the UI check in Picking uses mUI_CAMERA.
            mouseRays = Camera.main.ScreenPointToRay(Input.mousePosition);
        }
        // 모바일
        else
        {
            mouseRays = Camera.main.ScreenPointToRay(Input.GetTouch(newTouchIndex).position);
        }
        RaycastHit Hits;
        // The raycast returns the nearest collider, so the cube only counts when nothing lies in
        // front of it along the ray.
        for (int iCount = 0; iCount < InGameManager.Instance.Players.Length; iCount++)
        {
            if (!InGameManager.Instance.Players[iCount].mValidState)
                continue;

            if (null != cube)
            {
                cube.transform.localPosition = new Vector3(InGameManager.Instance.Players[iCount].transform.localPosition.x,
                                                            InGameManager.Instance.Players[iCount].transform.localPosition.y + InGameManager.Instance.Players[iCount].GetObjectHeight() / 2.0f,
                                                            InGameManager.Instance.Players[iCount].transform.localPosition.z);
                cube.transform.localScale = new Vector3(InGameManager.Instance.Players[iCount].GetObjectRadius() * 2.0f,
                                                        InGameManager.Instance.Players[iCount].GetObjectHeight(),
                                                        InGameManager.Instance.Players[iCount].GetObjectRadius() * 2.0f);

                // 광선 부딪힌 충돌체 검출
                if (Physics.Raycast(mouseRays, out Hits, float.PositiveInfinity))
                {
                    if (Hits.collider.gameObject.name.Equals("Cube"))
                    {
                        tPlayerList = iCount;
                        break;
                    }
                }
            }
        }

        if (tPlayerList != -1 && null != InGameManager.Instance.Players[tPlayerList])
        {
            TargetObj = InGameManager.Instance.Players[tPlayerList].gameObject;
            return true;
        }

        return false;
    }
        #endregion

        #region 2. Enemys object Collider 검출
    /// <summary>
    /// Enemys object Collider 검출
    /// </summary>
    /// <returns></returns>
    bool GetFindEnemyPicking(int newTouchIndex, out GameObject TargetObj)
    {
        TargetObj = null;

        if (InGameManager.Instance.Enemys == null)
        {
            return false;
        }

        int tEenemyList = -1;

        Ray mouseRays = new Ray();
        // PC
        if (newTouchIndex == -1)
        {
            mouseRays = Camera.main.ScreenPointToRay(Input.mousePosition);
        }
        // 모바일
        else
        {
            mouseRays = Camera.main.ScreenPointToRay(Input.GetTouch(newTouchIndex).position);
        }
        RaycastHit Hits;
        // 적의 위치를 역으로 탐색합니다.
        for (int iCount = 0; iCount < InGameManager.Instance.Enemys.Length; iCount++)
        {
            if (!InGameManager.Instance.Enemys[iCount].mValidState)
                continue;

            if (null != cube)
            {
                // 적의 크기만큼 조절한 큐브를 배치 시킵니다.
                cube.transform.localPosition = new Vector3(InGameManager.Instance.Enemys[iCount].transform.localPosition.x,
                                                            InGameManager.Instance.Enemys[iCount].transform.localPosition.y + InGameManager.Instance.Enemys[iCount].GetObjectHeight() / 2.0f,
                                                            InGameManager.Instance.Enemys[iCount].transform.localPosition.z);
                cube.transform.localScale = new Vector3(InGameManager.Instance.Enemys[iCount].GetObjectRadius() * 2.0f,
                                                        InGameManager.Instance.Enemys[iCount].GetObjectHeight(),
                                                        InGameManager.Instance.Enemys[iCount].GetObjectRadius() * 2.0f);

                // 광선 부딪힌 충돌체 검출
                if (Physics.Raycast(mouseRays, out Hits, float.PositiveInfinity))
                {
                    if (Hits.collider.gameObject.name.Equals("Cube"))
                    {
                        tEenemyList = iCount;
                        break;
                    }
                }
            }
        }

        if (tEenemyList != -1)
        {
            TargetObj = InGameManager.Instance.Enemys[tEenemyList].gameObject;
            return true;
        }

        return false;
    }
        #endregion

        #region 3. NPC object Collider 검출
    /// <summary>
    /// Like the player finder, but it also requires player 0 to be alive and skips NPCs farther
    /// than 30 units from player 0, measured by GetCoord1. The cube is scaled by the radius itself
    /// rather than twice the radius, so an NPC with radius 1 gets a box 1 unit wide.
    /// </summary>
    bool GetFindNPCPicking(int newTouchIndex, out GameObject TargetObj)
    {
        TargetObj = null;
        if (null == InGameManager.Instance.Players[0]) return false;
        if (InGameManager.Instance.Players[0].AvatarInfo.mLifeInfo[(int)csAvatarInfo.eLifeStatus.HP] <= 0) return false;

        if (InGameManager.Instance.Npcs == null)
        {
            return false;
        }

        int tNPClist = -1;
        Ray mouseRays = new Ray();
        // PC
        if (newTouchIndex == -1)
        {
            mouseRays = Camera.main.ScreenPointToRay(Input.mousePosition);
        }
        // 모바일
        else
        {
            mouseRays = Camera.main.ScreenPointToRay(Input.GetTouch(newTouchIndex).position);
        }
        RaycastHit Hits;
        // NPC의 위치를 역으로 탐색합니다.
        for (int iCount = 0; iCount < InGameManager.Instance.Npcs.Length; iCount++)
        {
            if (!InGameManager.Instance.Npcs[iCount].mValidState)
                continue;

            // 0번 영웅과 거리가 30 이상이면 건너뜁니다.
            if (Vector3.Distance(InGameManager.Instance.Players[0].GetCoord1(), InGameManager.Instance.Npcs[iCount].GetCoord1()) > 30)
                continue;

            if (null != cube)
            {
                // NPC의 크기만큼 조절한 큐브를 배치 시킵니다.
                cube.transform.localPosition = new Vector3(InGameManager.Instance.Npcs[iCount].transform.localPosition.x,
                                                            InGameManager.Instance.Npcs[iCount].transform.localPosition.y + InGameManager.Instance.Npcs[iCount].GetObjectHeight() / 2.0f,
                                                            InGameManager.Instance.Npcs[iCount].transform.localPosition.z);
                cube.transform.localScale = new Vector3(InGameManager.Instance.Npcs[iCount].GetObjectRadius(),
                                                        InGameManager.Instance.Npcs[iCount].GetObjectHeight(),
                                                        InGameManager.Instance.Npcs[iCount].GetObjectRadius());
                // 광선 부딪힌 충돌체 검출
                if (Physics.Raycast(mouseRays, out Hits, float.PositiveInfinity))
                {

                    if (Hits.collider.gameObject.name.Equals("Cube"))
                    {
                        tNPClist = iCount;
                        break;
                    }
                }
            }
        }

        if (tNPClist != -1 && null != InGameManager.Instance.Npcs[tNPClist])
        {
            TargetObj = InGameManager.Instance.Npcs[tNPClist].gameObject;
            return true;
        }

        return false;
    }
        #endregion

        #region 4. ITEM object Collider 검출
    /// <summary>
    /// Like the NPC finder, it only tests items within 30 units of player 0. Every item gets the
    /// same fixed 1x3x1 cube centred on its position, so the box reaches 1.5 units above and below
    /// the item's origin.
    /// </summary>
    bool GetFindITEMPicking(int newTouchIndex, out GameObject TargetObj)
    {
        TargetObj = null;
        if (null == InGameManager.Instance.Players[0]) return false;
        if (InGameManager.Instance.Players[0].AvatarInfo.mLifeInfo[(int)csAvatarInfo.eLifeStatus.HP] <= 0) return false;
        if (InGameManager.Instance.Items == null)
        {
            return false;
        }

        int tItemlist = -1;

        Ray mouseRays = new Ray();
        // PC
        if (newTouchIndex == -1)
        {
            mouseRays = Camera.main.ScreenPointToRay(Input.mousePosition);
        }
        // 모바일
        else
        {
            mouseRays = Camera.main.ScreenPointToRay(Input.GetTouch(newTouchIndex).position);
        }
        RaycastHit Hits;
        for (int iCount = 0; iCount < InGameManager.Instance.Items.Length; iCount++)
        {
            if (!InGameManager.Instance.Items[iCount].mValidState)
                continue;

            // 0번 영웅과 거리가 30 이상이면 건너뜁니다.
            if (Vector3.Distance(InGameManager.Instance.Players[0].GetCoord1(), InGameManager.Instance.Items[iCount].GetCoord1()) > 30)
                continue;

            if (null != cube)
            {
                // 아이템의 크기만큼 조절한 큐브를 배치 시킵니다.
                cube.transform.localPosition = InGameManager.Instance.Items[iCount].transform.localPosition;
                cube.transform.localScale = new Vector3(1.0f, 1.0f * 3.0f, 1.0f);   // y축 상향 조정
                // 광선 부딪힌 충돌체 검출
                if (Physics.Raycast(mouseRays, out Hits, float.PositiveInfinity))
                {
                    if (Hits.collider.gameObject.name.Equals("Cube"))
                    {
                        tItemlist = iCount;
                        break;
                    }
                }
            }
        }

        if (tItemlist != -1 && null != InGameManager.Instance.Items[tItemlist])
        {
            TargetObj = InGameManager.Instance.Items[tItemlist].gameObject;
            return true;
        }

        return false;
    }
        #endregion
        #endregion

        #region 이동조작부
    /// <summary>
    /// 이동조작부
    /// </summary>
    void moveControll()
    {
        // Runs only after the base's press trigger has fired; the touch on the base is then looked
        // up each frame.
        if (!isPressed) return;   // 조작부가 눌리지 않았다면 막는다.

        // 이동조작중이지 않은 인덱스가 있는지 넘버링 체크
        for (int index = 0; index < Input.touchCount; index++)
        {
            // The first touch that is active, is not the rotation finger, and lies inside the base
            // bounds in UI-camera world space becomes the move finger. If no touch matches, the
            // index from the previous frame is kept.
            if (Input.GetTouch(index).phase == TouchPhase.Began ||
                Input.GetTouch(index).phase == TouchPhase.Moved ||
                Input.GetTouch(index).phase == TouchPhase.Stationary)
            {
                if (isRotated && mCurrRotTouchIndex == index)
                {
                    continue;
                }

                if (tBoxBounds.Contains(mUI_CAMERA.ScreenToWorldPoint(Input.GetTouch(index).position)))
                {
                    mCurrMoveTouchIndex = index; break;
                }
            }
        }

        // 이동조작 터치인덱스 재조정
        if (mCurrMoveTouchIndex == 1 && Input.touchCount == 1)   // 터치는 하나밖에 없는데 값이 1이다.
        {
            // When only one touch remains, index 1 no longer exists, so it is lowered to 0 before
            // GetTouch reads it.
            mCurrMoveTouchIndex--;
        }

        // -1 is the reset value, and it stays until a touch is found inside the base.
        if (mCurrMoveTouchIndex == -1) return;   // 이동조작부가 눌린적이 없다면 막는다.

        // The touch is converted to world space through the UI camera and compared with the base's
        // world position, unlike the PC path, which works in local coordinates.
        tTouchPosition = Input.GetTouch(mCurrMoveTouchIndex).position;
        tPressPosition = mUI_CAMERA.ScreenToWorldPoint(tTouchPosition);
        tVector = tPressPosition - new Vector3(mUI_CONTROL_S_001.transform.position.x, mUI_CONTROL_S_001.transform.position.y, 0.0f);
        tAngle = Mathf.Atan2(tVector.y, tVector.x);

        tXLimit = Mathf.Cos(tAngle) * tBoxBounds.extents.x * JOYPAD_LIMIT_RADIUS_RATIO + mUI_CONTROL_S_001.transform.position.x;
        tYLimit = Mathf.Sin(tAngle) * tBoxBounds.extents.x * JOYPAD_LIMIT_RADIUS_RATIO + mUI_CONTROL_S_001.transform.position.y;

        // Within the base extents the knob follows the finger exactly. Beyond them it snaps to the
        // travel circle at 0.6 of the extent. Example: with extents.x 1, a finger 1.5 away at 0
        // degrees puts the knob at the centre plus (0.6, 0), while a finger 0.8 away keeps the
        // knob at 0.8.
        if (tVector.magnitude > tBoxBounds.extents.x)
        {
            tPressPosition = new Vector3(tXLimit, tYLimit, 0.0f);
        }

        mUI_CONTROL_S_002.transform.position = tPressPosition;

        mMOVE_TOUCH_STATE = true;
        // The published index is the touch's fingerId, which stays the same as other fingers come
        // and go; it is not the array index.
        mMOVE_TOUCH_INDEX = Input.GetTouch(mCurrMoveTouchIndex).fingerId;
        mMOVE_TOUCH_COORD = tTouchPosition;
        mMOVE_TOUCH_ANGLE = tAngle * Mathf.Rad2Deg;
        if (mMOVE_TOUCH_ANGLE < 0.0f)
        {
            mMOVE_TOUCH_ANGLE += 360.0f;
        }
    }

    /// <summary>
    /// Also clears isPressed, so after any reset the base must be pressed again before moveControll
    /// resumes.
    /// </summary>
    void resetMoveControll()
    {
        isPressed = false;

        mMOVE_TOUCH_STATE = false;
        tTouchPosition = Vector2.zero;
        tPressPosition = Vector3.zero;
        tVector = Vector3.zero;
        tAngle = 0.0f;
        tXLimit = 0;
        tYLimit = 0;
        tPressPosition = Vector3.zero;
        mMOVE_TOUCH_INDEX = 0;
        mMOVE_TOUCH_COORD = Vector2.zero;
        mMOVE_TOUCH_ANGLE = 0.0f;

        mCurrMoveTouchIndex = -1;

        mUI_CONTROL_S_002.transform.localPosition = mUI_CONTROL_S_001.transform.localPosition;
    }
        #endregion

        #region 회전조작부
    /// <summary>
    /// Only tracks which touch is the rotation finger. Each touch that began or moved outside the
    /// base bounds, and is not the move finger, is stored, and the last such index wins. It also
    /// advances the picking timer, scaled by UtilitySetting.GLOBAL_DELTA_T, but only while the
    /// rotation area is held.
    /// </summary>
    void rotContoll()
    {
        if (!isRotated) return;   // 눌리지 않았다면 막는다.

        _deltaPikingTime += Time.deltaTime * UtilitySetting.GLOBAL_DELTA_T;
        for (int index = 0; index < Input.touchCount; index++)
        {

            if (Input.GetTouch(index).phase == TouchPhase.Began ||
                Input.GetTouch(index).phase == TouchPhase.Moved)
            {
                if (mCurrMoveTouchIndex == index)
                {
                    continue;
                }

                if (!tBoxBounds.Contains(mUI_CAMERA.ScreenToWorldPoint(Input.GetTouch(index).position)))
                {
                    mCurrRotTouchIndex = index;
                }
            }
        }
    }

    /// <summary>
    /// Besides clearing the index, on mobile it calls FixedCamera(false, false) on the main
    /// camera's S12_CAMERA_OBJECT.
    /// </summary>
    void resetRotControll()
    {
        isRotated = false;
        mCurrRotTouchIndex = -1;   // -1 = 회전조작이 눌린적이 없음.

        if (S01_GLOBAL_OBJECT.Instance.mPRESENT_DEVICE_STATE == 1 && null != InGameManager.Instance.MainCamera)
        {
            InGameManager.Instance.MainCamera.GetComponent<S12_CAMERA_OBJECT>().FixedCamera(false, false);
        }
    }
        #endregion
    #endregion

    /// <summary>
    /// With no touches it records -1 and zeroes the timer once. Otherwise it scans the touches,
    /// skipping the current move and rotation fingers. When the timer is above 0.15, that touch is
    /// skipped and the timer zeroed. The first touch that passes the phase test is sent to Picking,
    /// after which the timer is zeroed and the scan stops.
    /// </summary>
    void pickingControll()
    {
        // UI가 켜진 상태에선 조작을 막습니다.
        if (UIController.Instance.IsOpenUI())
        {
            return;
        }

        if (Input.touchCount <= 0)
        {
            if (mPrevToucnt != -1)
            {
                mPrevToucnt = -1;
                _deltaPikingTime = 0f;
            }
            return;
        }

        for (int index = 0; index < Input.touchCount; index++)
        {
            if (mCurrMoveTouchIndex == index)
            {
                continue;
            }

            if (mCurrRotTouchIndex == index)
            {
                continue;
            }

            if (_deltaPikingTime > 0.15f)
            {
                _deltaPikingTime = 0f;
                continue;
            }

            Touch tCheckTouch = Input.GetTouch(index);
            if (tCheckTouch.phase != TouchPhase.Began ||
                tCheckTouch.phase == TouchPhase.Moved ||
                tCheckTouch.phase == TouchPhase.Canceled)
            {
                mPrevToucnt = index;

                Picking(mPrevToucnt);
                _deltaPikingTime = 0f;
                break;
            }
        }
    }

    /// <summary>
    /// 줌 기능
    /// </summary>
    void zoomControll()
    {
        // Pinch zoom is ignored while the joystick is active this frame.
        if (mMOVE_TOUCH_STATE) return;   // 조작부가 조작이 눌린상태라면 막는다.

        if (Input.touchCount < 2) return;  // 2개이상의 터치가 있을때 찾는다.

        // The last two touches in the array are taken as the pinch pair.
        Touch tOldTouch = Input.GetTouch(Input.touchCount - 2);
        Touch tNewTouch = Input.GetTouch(Input.touchCount - 1);
        // A newly placed finger enables touch zoom on the camera; zoom steps only come on later
        // frames where a finger moved.
        if (tOldTouch.phase == TouchPhase.Began || tNewTouch.phase == TouchPhase.Began)
        {
            InGameManager.Instance.MainCamera.GetComponent<S12_CAMERA_OBJECT>().allowZoomTouch = true;
        }
        else if (tOldTouch.phase == TouchPhase.Moved || tNewTouch.phase == TouchPhase.Moved)
        {
            // Current finger separation minus the separation one frame earlier, rebuilt from each
            // touch's deltaPosition. A positive value means the fingers are spreading.
            Vector2 vecNew = tOldTouch.position - tNewTouch.position;
            Vector2 vecOld = tOldTouch.position - tOldTouch.deltaPosition -
                    (tNewTouch.position - tNewTouch.deltaPosition);
            float tCurrZoom = vecNew.magnitude - vecOld.magnitude;

            // 줌 조절이 필요한 수치가 아니라면 줌 조절을 하지 않는다.
            if (tCurrZoom != zoomCollection && Mathf.Abs((Mathf.Abs(tCurrZoom) - Mathf.Abs(zoomCollection))) > 10.0f)
            {
                // A step fires only when the size of this change differs from the stored one by
                // more than 10 pixels, and the camera then gets a fixed +0.1 or -0.1. Example:
                // with 0 stored, a change of 12 gives +0.1 and stores 12; a following change of 15
                // differs by only 3, so it gives 0.
                zoomCollection = tCurrZoom;
                tCurrZoom = (tCurrZoom > 0) ? 0.1f : -0.1f;
            }
            else
            {
                tCurrZoom = 0;
            }

            // Written on every frame where a finger moved, so 0 is sent whenever no step fires.
            InGameManager.Instance.MainCamera.GetComponent<S12_CAMERA_OBJECT>().mobilescrollDirection = tCurrZoom;
        }
    }

    void resetZoomControll()
    {
        // Clears both the camera scroll value and the stored pinch change, then disables touch
        // zoom until a new pinch begins.
        InGameManager.Instance.MainCamera.GetComponent<S12_CAMERA_OBJECT>().mobilescrollDirection = zoomCollection = 0.0f;
        InGameManager.Instance.MainCamera.GetComponent<S12_CAMERA_OBJECT>().allowZoomTouch = false;
    }
}
