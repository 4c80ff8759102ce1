/*
 * Ranking UI object that registers with the play scene on Initialize. It switches its activation
 * through setactivate before each base activate or deactivate call.
 */
using UnityEngine;
using LitJson;

public class UIRanking : UIObj
{
    public UIRanking() : base()
    {
    }

    public override void Initialize(int depth)
    {
        this.setData(UtilitySetting.E_SCENE_TYPE.PLAY, this.gameObject);        
        base.Initialize(depth);
    }

    //UI 무효화 처리.
    public override void DeInitialize()
    {
        base.DeInitialize();
    }
    
    //UI 활성화 처리.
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
}
