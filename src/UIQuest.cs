/*
 * On Initialize, registers the UI as a PLAY-scene object. ActivateUI and DeActivateUI toggle it
 * through setactivate. Each of these steps runs before the UIObj base call.
 */
using UnityEngine;

public class UIQuest : UIObj
{
    public override void Initialize(int depth)
    {        
        setData(UtilitySetting.E_SCENE_TYPE.PLAY, this.gameObject);        		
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
}
