/*
 * Guild panel shell whose overrides register it for the PLAY scene on Initialize and pair each
 * activation change with setactivate before deferring to UIObj.
 */
using UnityEngine;

public class UIGuild : UIObj
{
    #region OVERRIDE

    public override void Initialize(int depth)
    {
        setData(UtilitySetting.E_SCENE_TYPE.PLAY, gameObject);

        base.Initialize(depth);
    }

    public override void DeInitialize()
    {
        base.DeInitialize();
    }

    public override void ActivateUI()
    {
        setactivate(true);

        base.ActivateUI();
    }

    public override void DeActivateUI()
    {
        setactivate(false);

        base.DeActivateUI();
    }
    #endregion
}
