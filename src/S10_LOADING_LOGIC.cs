using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Root of the M06_LOADING scene. Character select and a zone change store the zone number, IP
/// and port in S01_GLOBAL_OBJECT before loading this scene; it shows a loading picture, frees the
/// previous zone's bundle and loads the world scene, whose InGameManager connects to the zone.
/// </summary>
public class S10_LOADING_LOGIC : MonoBehaviour
{
	//--- World scene: one scene for every zone, InGameManager loads the zone's map itself.
	public const string IN_GAME_SCENE_NAME = "M07_INGAME";

	//--- Character motions every pooled body gets in advance (InGameObjPool): appear, stand and
	//--- the per-weapon and per-level moves an avatar shows on entering a zone.
	public static int[] prevLoadAnimIndex = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 100, 101 };

	public UITexture LoadingImage;

	S01_GLOBAL_OBJECT mGLOBAL;

	bool mLOAD_STATE;

	//////////////////////////////////////////////////////////////////////////////
	void Awake()
	{
		this.mGLOBAL = S01_GLOBAL_OBJECT.Instance;
	}

	//////////////////////////////////////////////////////////////////////////////
	void Start()
	{
		this.mGLOBAL.mPRESENT_SCENE_NUMBER = 6;

		// The same picture stays up in the world scene (InGameManager.DelayForTexture) until the
		// zone answers.
		string[] tName = new string[] { "BACKGROUND_001", "BACKGROUND_003", "BACKGROUND_004", "BACKGROUND_005" };
		this.mGLOBAL.loadingTexture = Resources.Load<Texture>(string.Format("03_2DUI_IMAGE/M00_COMMON/{0}", tName[Random.Range(0, tName.Length)]));

		if (null != this.LoadingImage)
		{
			this.LoadingImage.mainTexture = this.mGLOBAL.loadingTexture;
		}

		// Only one zone bundle is held at a time (AssetLoad.FindZoneBundle), so the previous
		// zone's bundle is let go before the next zone asks for its own.
		if (null != this.mGLOBAL.AssetBundleZone)
		{
			this.mGLOBAL.AssetBundleZone.Unload(false);
			this.mGLOBAL.AssetBundleZone = null;
		}

		this.mLOAD_STATE = false;
	}

	//////////////////////////////////////////////////////////////////////////////
	void Update()
	{
		// One frame with the loading picture on screen, then the world scene.
		if (true == this.mLOAD_STATE)
			return;

		this.mLOAD_STATE = true;

		SceneManager.LoadScene(IN_GAME_SCENE_NAME);
	}

	//////////////////////////////////////////////////////////////////////////////
	// End of File
}
