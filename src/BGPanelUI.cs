/*
 * Manages a background panel for the title scene that can swap its texture. Initialize registers
 * the panel with the title scene, loads four background textures from Resources into an array and
 * activates the panel before the base setup runs. ChangeBgTexture then shows one of those textures
 * by index, so it has an effect only after Initialize has filled the array.
 */
using UnityEngine;

public class BGPanelUI : UIObj
{
    public UITexture bgTex;

    private Texture[] tex;
    private int Max_Bg_Tex_Length = 4;

    public BGPanelUI()
    {

    }

    public void ChangeBgTexture(int texIndex)
    {
        // Before Initialize has loaded the textures the array is null, and indexes at or past its
        // end are also ignored, so the current texture stays.
        if (null == tex)
            return;

        if (tex.Length <= texIndex)
            return;

        if (null != bgTex)
        {
            bgTex.mainTexture = tex[texIndex];
        }
    }

    public override void Initialize(int depth)
    {
        setData(UtilitySetting.E_SCENE_TYPE.TITLE, base.gameObject);
        reset();
        base.Initialize(depth);
    }

    public override void DeInitialize()
    {
        base.DeInitialize();
    }

    public override void ActivateUI()
    {
        setactivate(true);
    }

    public override void DeActivateUI()
    {
        setactivate(false);
    }

    private void loadTextures()
    {
        // The array size and the four names below match, so every slot is filled by the loop; a
        // name that fails to load leaves a null entry.
        tex = new Texture[Max_Bg_Tex_Length];
        string[] name = new string[] { "BACKGROUND_001", "BACKGROUND_003", "BACKGROUND_004", "BACKGROUND_005" };

        for (int i = 0; i < name.Length; i++)
        {
            tex[i] = Resources.Load<Texture>(string.Format("03_2DUI_IMAGE/M00_COMMON/{0}", name[i]));            
        }
    }

    private void reset()
    {
        loadTextures();

        setactivate(true);
    }
}
