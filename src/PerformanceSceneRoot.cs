/*
 * Drives a test scene that loads a zone, spawns a set number of character models at random spots,
 * and shows frame time and character count on screen. Awake builds the character dictionary, a
 * cube used as camera target, and the zone. The GUI buttons clear existing characters and start a
 * coroutine that creates one CHAR per frame. Each Update advances the pending model loads,
 * animates every character, moves the cube with WASD and updates the camera.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PerformanceSceneRoot : MonoBehaviour
{
    /// <summary>
    /// Zero or less skips zone loading.
    /// </summary>
    public int loadZoneIndex = 1;
    public int loadCharacterMaxCnt = 1;
    public Transform charModelRootTransform;
    public Camera mainCam;
    /// <summary>
    /// Half-extents of the spawn rectangle centred on zero: x bounds the X coordinate and y bounds
    /// the Z coordinate.
    /// </summary>
    public Vector2 area;

    #region Declare - Variants

    private S03_DATA_OBJECT dataObject;

    // frame 
    private float deltaFPSTime;
    private string fpsMsg;

    // obj
    private Dictionary<int, CHAR> _characters;

    /// <summary>
    /// Characters whose model is still loading; LoadChar adds them without duplicates, and Update
    /// removes each once its LoadModel returns true.
    /// </summary>
    private List<CHAR> _PendingCharList = new List<CHAR>();

    // CameraTarget for test.
    private GameObject _camTarget;
    private Vector3 _camTagetPos;
    private float _camTargetMovePos;
    private float _camTargetMoveSpeed;

    // Coroutine
    private Coroutine _CharLoadingRoutine;

    #endregion

    void Awake()
    {
        initialize();
        InGameObjPool.ExplicitInit();
	}

    void Update()
    {
        if (_PendingCharList.Count > 0)
        {
            // Loading gets about 20 ms of real time per frame; the check runs after each attempt,
            // so at least one character is tried per frame even if it takes longer.
            float start_time = Time.realtimeSinceStartup;

            for (int i = 0; i < _PendingCharList.Count; i++)
            {
                if (_PendingCharList[i].LoadModel() == true)
                {
                    _PendingCharList.RemoveAt(i);
                    // Steps back so the element shifted into slot i is not skipped.
                    i--;
                }

                if (Time.realtimeSinceStartup - start_time > 0.02f)
                {
                    break;
                }
            }
        }

        UpdateFPS();

        // Update - Character Anim.
        if (null != _characters)
        {
            foreach (KeyValuePair<int, CHAR> chars in _characters)
            {
                if (null == chars.Value)
                    continue;

                chars.Value.UpdateModelAni();
            }
        }

        if (null != _camTarget)
        {
            if (Input.GetKey(KeyCode.W))
            {
                // Speed is 5 units per second; W and S move along Z, A and D along X, with W and D
                // toward negative values.
                _camTagetPos.z -= Time.deltaTime * _camTargetMoveSpeed;
            }
            if (Input.GetKey(KeyCode.S))
            {
                _camTagetPos.z += Time.deltaTime * _camTargetMoveSpeed;
            }
            if (Input.GetKey(KeyCode.A))
            {
                _camTagetPos.x += Time.deltaTime * _camTargetMoveSpeed;
            }
            if (Input.GetKey(KeyCode.D))
            {
                _camTagetPos.x -= Time.deltaTime * _camTargetMoveSpeed;
            }

            _camTarget.transform.localPosition = _camTagetPos;
        }

        if (null != mainCam)
        {
            mainCam.GetComponent<S12_CAMERA_OBJECT>().UPDATE_FOR_LOGIC();
        }
    }

    public void LoadChar(CHAR ch)
    {
        if (ch == null)
        {
            return;
        }

        if (_PendingCharList.Contains(ch))
        {
            return;
        }

        _PendingCharList.Add(ch);
    }

    void OnGUI()
    {
        GUI.Box(new Rect(0, 0, Screen.width / 5f, Screen.height / 20f), fpsMsg);

        if (null != _characters)
        {
            GUI.Box(new Rect(Screen.width / 5f, 0, Screen.width / 3f, Screen.height / 20f), "MAX CHAR CNT  " + _characters.Count.ToString());
        }

        if (GUI.Button(new Rect(0, Screen.height / 20f, Screen.width / 5f, Screen.height / 20f), "LOAD CHAR"))
        {
            reset();
            loadCharacters();
        }

        if (GUI.Button(new Rect(0, Screen.height / 20f * 2f, Screen.width / 5f, Screen.height / 20f), "RESET CHAR"))
        {
            reset();
            loadCharacters();
        }
    }

    void UpdateFPS()
    {
        // Exponential moving average with weight 0.1: from 0.020 s, a 0.030 s frame gives 0.021 s,
        // shown as 21.0 ms (48 fps).
        deltaFPSTime += (Time.deltaTime - deltaFPSTime) * 0.1f;
        float msec = deltaFPSTime * 1000.0f;
        float fps = 1.0f / deltaFPSTime;

        fpsMsg = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
    }

    void reset()
    {
        // set target - camera
        if (null != mainCam && null != _camTarget)
        {
            mainCam.GetComponent<S12_CAMERA_OBJECT>().SetTarget(_camTarget.transform, 10f, 0f, 45f);
        }

        // reset. characters
        if (null != _characters)
        {
            foreach (KeyValuePair<int, CHAR> chars in _characters)
            {
                if (null != chars.Value._CHAR)
                {
                    // Destroys the model object at once, before the dictionary is cleared and the
                    // next load reuses keys 0 and up.
                    DestroyImmediate(chars.Value._CHAR);
                }
            }

            _characters.Clear();
        }
    }

    void initialize()
    {
        _characters = new Dictionary<int, CHAR>();
        dataObject = S03_DATA_OBJECT.Instance;

        _camTarget = GameObject.CreatePrimitive(PrimitiveType.Cube);
        _camTarget.transform.localPosition = new Vector3(0.0f, 0.5f, 0.0f);
        _camTagetPos = _camTarget.transform.localPosition;
        _camTargetMoveSpeed = 5.0f;

        // frame
        deltaFPSTime = 0.0f;
        fpsMsg = string.Empty;

        loadZoneData();

        // Runs after the cube exists so reset can point the main camera at it.
        reset();
    }

    void loadZoneData()
    {
        if (loadZoneIndex <= 0)
            return;

        GameObject map = AssetLoad.CreateZoneLoad(loadZoneIndex);
        if (null != map)
        {
            S13_MAP_OBJECT zoneObj = map.AddComponent<S13_MAP_OBJECT>();
            zoneObj.Init(loadZoneIndex);
        }
    }

    void loadCharacters()
    {
        this.SafeStopCoroutine(_CharLoadingRoutine);
        _CharLoadingRoutine = StartCoroutine(loadCharactersInner());
    }

    IEnumerator loadCharactersInner()
    {
        for (int n = 0; n < loadCharacterMaxCnt; n++)
        {
            // Each character gets index n, this scene, the model root and a random ground position
            // within plus or minus area on X and Z.
            CHAR newChar = new CHAR(n, this, charModelRootTransform, new Vector3(Random.Range(-area.x, area.x), 0.0f, Random.Range(-area.y, area.y)));

            // A key already present keeps its first character; after reset the dictionary is
            // empty, so each index is added.
            if (null != newChar && !_characters.ContainsKey(n))
            {
                _characters.Add(n, newChar);
            }

            // Yields one frame per character so creation is spread across frames.
            yield return null;
        }
    }
}
