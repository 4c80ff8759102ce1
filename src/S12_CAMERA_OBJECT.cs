using UnityEngine;

/// <summary>
/// Orbit camera on the main camera of the login and world scenes. It circles a target at a
/// distance, _angle.x being the turn around the target (yaw) and _angle.y the height angle
/// (pitch). UPDATE_FOR_LOGIC, called each frame by its owner, applies the user's turn and zoom
/// and places the camera.
/// </summary>
public class S12_CAMERA_OBJECT : MonoBehaviour
{
	//--- Same defaults as S01_GLOBAL_OBJECT.preservedCamData and currCamDist.
	public const float DEFAULT_YAW = 180.0f;
	public const float DEFAULT_PITCH = 30.0f;
	public const float DEFAULT_DISTANCE = 4.0f;

	public const float MIN_PITCH = 5.0f;
	public const float MAX_PITCH = 80.0f;
	public const float MIN_DISTANCE = 2.0f;
	public const float MAX_DISTANCE = 10.0f;

	public const float TARGET_HEIGHT = 1.0f;				//--- looks at this height above the target
	public const float ROTATION_SPEED = 0.3f;				//--- degrees per pixel dragged
	public const float ZOOM_SPEED = 10.0f;					//--- distance per scroll unit

	public Vector2 _angle = new Vector2(DEFAULT_YAW, DEFAULT_PITCH);

	public bool allowRotationRight = true;					//--- mouse (right button) turning
	public bool allowZoomTouch;								//--- a pinch is under way (MoveController)
	public float mobilescrollDirection;						//--- pinch zoom step from MoveController: +0.1 in, -0.1 out, 0 none

	public bool IsFixedRotateY { get; private set; }		//--- height angle and distance kept as the user left them

	private Transform mTarget;
	private float mDistance = DEFAULT_DISTANCE;
	private bool mFixedRotation;
	private bool mFixedZoom;
	private Vector3 mPrevMousePosition;

	public Vector2 CurrentRotation
	{
		get { return _angle; }
	}

	public float CurrentDistance
	{
		get { return mDistance; }
	}

	public void SetTarget(Transform target)
	{
		mTarget = target;
	}

	public void SetTarget(Transform target, float distance, float yaw, float pitch)
	{
		mTarget = target;
		mDistance = Mathf.Clamp(distance, MIN_DISTANCE, MAX_DISTANCE);
		_angle = new Vector2(yaw, Mathf.Clamp(pitch, MIN_PITCH, MAX_PITCH));
	}

	/// <summary>
	/// Back to the default view of the target.
	/// </summary>
	public void Reset()
	{
		_angle = new Vector2(DEFAULT_YAW, DEFAULT_PITCH);
		mDistance = DEFAULT_DISTANCE;
	}

	/// <summary>
	/// Locks (true) or frees (false) the user's turning and zooming.
	/// </summary>
	public void FixedCamera(bool isFixedRotation, bool isFixedZoom)
	{
		mFixedRotation = isFixedRotation;
		mFixedZoom = isFixedZoom;
	}

	/// <summary>
	/// Toggles the fixed view; read the new state from IsFixedRotateY.
	/// </summary>
	public void SetFixCameraMode()
	{
		IsFixedRotateY = !IsFixedRotateY;
	}

	public void UPDATE_FOR_LOGIC()
	{
		if (null == mTarget)
		{
			return;
		}

		updateRotation();
		updateZoom();

		Vector3 tLookAt = mTarget.position + new Vector3(0.0f, TARGET_HEIGHT, 0.0f);
		Quaternion tRotation = Quaternion.Euler(_angle.y, _angle.x, 0.0f);

		transform.position = tLookAt + tRotation * new Vector3(0.0f, 0.0f, -mDistance);
		transform.rotation = tRotation;
	}

	private void updateRotation()
	{
		float tDeltaX = 0.0f;
		float tDeltaY = 0.0f;

		// Touch: the finger MoveController keeps for turning, not while pinching.
		if (null != UIInGame.Instance && null != UIInGame.Instance.MoveControl && !allowZoomTouch)
		{
			int tIndex = UIInGame.Instance.MoveControl.mCurrRotTouchIndex;
			if (UIInGame.Instance.MoveControl.isRotated && tIndex >= 0 && tIndex < Input.touchCount)
			{
				tDeltaX = Input.GetTouch(tIndex).deltaPosition.x;
				tDeltaY = Input.GetTouch(tIndex).deltaPosition.y;
			}
		}

		// Mouse: drag with the right button.
		if (allowRotationRight && Input.GetMouseButton(1))
		{
			tDeltaX += Input.mousePosition.x - mPrevMousePosition.x;
			tDeltaY += Input.mousePosition.y - mPrevMousePosition.y;
		}
		mPrevMousePosition = Input.mousePosition;

		if (mFixedRotation)
		{
			return;
		}

		_angle.x += tDeltaX * ROTATION_SPEED;
		if (!IsFixedRotateY)
		{
			_angle.y = Mathf.Clamp(_angle.y - tDeltaY * ROTATION_SPEED, MIN_PITCH, MAX_PITCH);
		}
	}

	private void updateZoom()
	{
		float tScroll = Input.GetAxis("Mouse ScrollWheel");

		if (allowZoomTouch)
		{
			tScroll += mobilescrollDirection;
		}

		if (mFixedZoom || IsFixedRotateY)
		{
			return;
		}

		mDistance = Mathf.Clamp(mDistance - tScroll * ZOOM_SPEED, MIN_DISTANCE, MAX_DISTANCE);
	}
}
