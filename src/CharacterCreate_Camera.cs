/*
 * Animates the character creation backdrop with tween components set in the inspector. One tween
 * moves the camera between a normal and a create position, and the object starts at the create
 * position. Each tribe has a group of alpha, position, rotation and scale tweens that the Play
 * methods restart from their start values, and PlayTribeBGAnimation chooses a group from a tribe
 * number.
 */
using UnityEngine;

public class CharacterCreate_Camera : MonoBehaviour
{
    public TweenPosition TPCamera;
    public TweenPosition TPMagyoSmog_Big;
    public TweenPosition TPMagyoSmog_Small;
    public TweenPosition TPSapa_BackFog;
    public TweenPosition TPSapa_FrontFog;
    public TweenPosition TPJeongpa_Fog;
    public TweenAlpha TAMagyoSky_1;
    public TweenAlpha TAMagyoSky_2;
    public TweenAlpha TASapa_LightYellow;
    public TweenAlpha TASapa_EffLensFlare;
    public TweenAlpha TAJeongpa_Eff1;
    public TweenAlpha TAJeongpa_Eff2;
    public TweenRotation TRSapa_EffLensFlare;
    public TweenRotation TRJeongpa_MoonLight;
    public TweenScale TSJeongpa_MoonBack;
    /// <summary>
    /// The two camera positions differ only in height and depth; the create position is lower and
    /// closer, and both tween directions use these values.
    /// </summary>
    public Vector3 Vec3CameraNormal = new Vector3(-0.0080003f, 0.819997f, 4.450012f);
    public Vector3 Vec3CameraCreate = new Vector3(-0.0080003f, 0.74f, 3.26f);

    void Awake()
    {
        // Starting at the create position means CameraCreateToNormal can be the first move without
        // a jump.
        this.transform.localPosition = Vec3CameraCreate;
    }

    public void CameraNormalToCreate()
    {
        if (null == TPCamera)
            return;

        // from and to are written before ResetToBeginning so the reset rewinds toward the new
        // start point, and enabling the tween afterwards starts playback; CameraCreateToNormal
        // uses the same steps with the ends swapped.
        TPCamera.from = Vec3CameraNormal;
        TPCamera.to = Vec3CameraCreate;
        TPCamera.ResetToBeginning();
        TPCamera.enabled = true;
    }

    public void CameraCreateToNormal()
    {
        if (null == TPCamera)
            return;

        TPCamera.to = Vec3CameraNormal;
        TPCamera.from = Vec3CameraCreate;
        TPCamera.ResetToBeginning();
        TPCamera.enabled = true;
    }

    public void PlayMagyoAnimaiton()
    {
        // Disable first so no tween updates mid-restart, rewind, then apply each from value
        // directly to the sprite alpha and transform so the first frame already shows the start
        // state before the tweens are enabled again.
        TAMagyoSky_1.enabled = false;
        TAMagyoSky_2.enabled = false;
        TPMagyoSmog_Big.enabled = false;
        TPMagyoSmog_Small.enabled = false;

        TAMagyoSky_1.ResetToBeginning();
        TAMagyoSky_2.ResetToBeginning();
        TPMagyoSmog_Big.ResetToBeginning();
        TPMagyoSmog_Small.ResetToBeginning();

        // RGB is forced to white and only alpha comes from the tween, so any tint set on these
        // sprites is replaced.
        TAMagyoSky_1.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, TAMagyoSky_1.from);
        TAMagyoSky_2.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, TAMagyoSky_2.from);

        TPMagyoSmog_Big.transform.localPosition = TPMagyoSmog_Big.from;
        TPMagyoSmog_Small.transform.localPosition = TPMagyoSmog_Small.from;

        TAMagyoSky_1.enabled = true;
        TAMagyoSky_2.enabled = true;
        TPMagyoSmog_Big.enabled = true;
        TPMagyoSmog_Small.enabled = true;
    }

    public void PlaySapaAnimaiton()
    {
        TASapa_LightYellow.enabled = false;
        TASapa_EffLensFlare.enabled = false;
        TPSapa_BackFog.enabled = false;
        TPSapa_FrontFog.enabled = false;
        TRSapa_EffLensFlare.enabled = false;

        TASapa_LightYellow.ResetToBeginning();
        TASapa_EffLensFlare.ResetToBeginning();
        TPSapa_BackFog.ResetToBeginning();
        TPSapa_FrontFog.ResetToBeginning();
        TRSapa_EffLensFlare.ResetToBeginning();

        TASapa_LightYellow.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, TASapa_LightYellow.from);
        TASapa_EffLensFlare.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, TASapa_EffLensFlare.from);

        TPSapa_BackFog.transform.localPosition = TPSapa_BackFog.from;
        TPSapa_FrontFog.transform.localPosition = TPSapa_FrontFog.from;
        // The rotation tween's from value is applied as local Euler angles, matching the space the
        // position tweens use through localPosition.
        TRSapa_EffLensFlare.transform.localEulerAngles = TRSapa_EffLensFlare.from;

        TASapa_LightYellow.enabled = true;
        TASapa_EffLensFlare.enabled = true;
        TPSapa_BackFog.enabled = true;
        TPSapa_FrontFog.enabled = true;
        TRSapa_EffLensFlare.enabled = true;
    }

    public void PlayJeongpaAnimaiton()
    {
        TAJeongpa_Eff1.enabled = false;
        TAJeongpa_Eff2.enabled = false;
        TSJeongpa_MoonBack.enabled = false;
        TPJeongpa_Fog.enabled = false;
        TRJeongpa_MoonLight.enabled = false;

        TAJeongpa_Eff1.ResetToBeginning();
        TAJeongpa_Eff2.ResetToBeginning();
        TSJeongpa_MoonBack.ResetToBeginning();
        TPJeongpa_Fog.ResetToBeginning();
        TRJeongpa_MoonLight.ResetToBeginning();

        TAJeongpa_Eff1.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, TAJeongpa_Eff1.from);
        TAJeongpa_Eff2.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, TAJeongpa_Eff2.from);

        TPJeongpa_Fog.transform.localPosition = TPJeongpa_Fog.from;
        TRJeongpa_MoonLight.transform.localEulerAngles = TRJeongpa_MoonLight.from;
        TSJeongpa_MoonBack.transform.localScale = TSJeongpa_MoonBack.from;

        TAJeongpa_Eff1.enabled = true;
        TAJeongpa_Eff2.enabled = true;
        TPJeongpa_Fog.enabled = true;
        TRJeongpa_MoonLight.enabled = true;
        TSJeongpa_MoonBack.enabled = true;
    }

    /// <summary>
    /// 천족 - 1
    /// 사파 - 2
    /// 마교 - 3
    /// </summary>
    public void PlayTribeBGAnimation(int tribe)
    {
        // Per the summary, 1 to 3 stand for the three tribes; only 2 and 3 start a sequence here,
        // and any other value returns without touching the tweens.
        switch (tribe)
        {
            // 천족
            case 1:
                break;
            // 사파
            case 2:
                PlaySapaAnimaiton();
                break;
            // 마교
            case 3:
                PlayMagyoAnimaiton();
                break;
        }
    }
}
