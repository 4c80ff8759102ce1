/*
 * Shows one crafting recipe with its materials, owned counts and success rate, sends the combine
 * request and plays the outcome. ActivateUI picks the recipe and calls ResetUI, which fills each
 * material slot and decides whether combining is possible. OnclickCombine uses the recipe item
 * from the current avatar's inventory. The result comes back through the RECIPE_USE_RESULT
 * broadcast to Server_RecipeCombine, which shows the new item and starts the success or fail
 * coroutine. Init must run first, because every clip is played by name from the array it fills.
 */
using UnityEngine;
using System.Collections;

using System;
using System.Collections.Generic;

public class UIRecipe : MonoBehaviour
{
    /// <summary>
    /// These values index animationName, so they pick the right clip only if the Animation
    /// component enumerates its clips in this same order.
    /// </summary>
    public enum RECIPE_ANI
    {
        IDLE = 0,
        COMBINE = 1,
        SUCCESS = 2,
        FAIL = 3
    }

    public Animation AniRecipe;

    public GameObject[] ObjBlockMaterial;
    public GameObject ObjMaterial;
    public GameObject ObjRate;

    public GameObject ObjCombineButton;
    public GameObject ObjClose;

    public GameObject ObjCompleteBlock;

    /// <summary>
    /// Per-slot arrays indexed by material position; each needs at least as many entries as the
    /// recipe has materials.
    /// </summary>
    public UISprite[] ArrSpMaterialIcon;
	public UISprite[] ArrSpMaterialGradeBG;

    public UISprite SpResultItemGradeBG;
    public UISprite SpResultItemIcon;
    public UISprite[] SpResultLine;

    public UILabel[] ArrLbMaterialCount;
    public UILabel LbRate;
    public UILabel LbResultCombine;

    private RECIPE_INFO recipeInfo;

    private string[] animationName;

    /// <summary>
    /// True when any material is short; OnclickCombine then refuses to send a request.
    /// </summary>
    private bool _isImpossibleCombine;


    private void OnEnable()
    {
        BroadCastMessenger<System.Int32, System.Int32>.AddListener(BroadCastType.RECIPE_USE_RESULT, Server_RecipeCombine);
    }

    private void OnDisable()
    {
        BroadCastMessenger<System.Int32, System.Int32>.RemoveListener(BroadCastType.RECIPE_USE_RESULT, Server_RecipeCombine);
    }

    public void Init()
    {
        int Index = 0;

        animationName = new string[AniRecipe.GetClipCount()];

        foreach (AnimationState _tempState in AniRecipe)
        {
            animationName[Index] = _tempState.clip.name;
            Index++;
        }
    }
    public void ActivateUI(int itemIndex)
    {
        // The recipe is set before SetActive because ResetUI reads it; activation also registers
        // the result listener through OnEnable.
        recipeInfo = S03_DATA_OBJECT.Instance.mRECIPE_INFO[itemIndex];
        gameObject.SetActive(true);
        this.ResetUI();
    }

    public void DeActivateUI()
    {
        gameObject.SetActive(false);
        this.ResetUI();
    }

    private void ResetUI()
    {
        AniRecipe.Play(animationName[(int)RECIPE_ANI.IDLE]);

        S03_DATA_OBJECT _dataObj = S03_DATA_OBJECT.Instance;

        _isImpossibleCombine = false;
        
		for (int Count = 0; Count < recipeInfo.mRecipeRes.Length; Count++)
		{
            this.ArrSpMaterialIcon[Count].atlas = _dataObj.GetItemAtlas(recipeInfo.mRecipeRes[ Count ]);
            ArrSpMaterialIcon[Count].spriteName = UtilitySetting.GET_ITEM_2DSPR_NAME(_dataObj.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(recipeInfo.mRecipeRes[Count]));
			ArrSpMaterialGradeBG[Count].spriteName = UtilitySetting.GetItemGradeBGName(recipeInfo.mRecipeRes[Count]);

            ArrLbMaterialCount[Count].text = recipeInfo.mRecipeResCount[Count].ToString();

            // For the three item indices tested below, the owned amount also adds the counts of
            // the extra indices listed with each.
            int _itemCount = UtilitySetting.GetMAXAmountPotionItem(recipeInfo.mRecipeRes[Count]);

            if (recipeInfo.mRecipeRes[ Count ] == 1019)
            {
                _itemCount = UtilitySetting.GetMAXAmountPotionItem(recipeInfo.mRecipeRes[Count]) + UtilitySetting.GetMAXAmountPotionItem(1042);
            }                
            else if (recipeInfo.mRecipeRes[ Count ] == 1020)
            {
                _itemCount = UtilitySetting.GetMAXAmountPotionItem(recipeInfo.mRecipeRes[Count]) + UtilitySetting.GetMAXAmountPotionItem(1031) + UtilitySetting.GetMAXAmountPotionItem(1033);
            }
            else if (recipeInfo.mRecipeRes[ Count ] == 1515)
            {
                _itemCount = UtilitySetting.GetMAXAmountPotionItem(recipeInfo.mRecipeRes[Count]) + UtilitySetting.GetMAXAmountPotionItem(1516);
            }

            // Example: needing 5 while holding 3 blocks the slot and the whole recipe, while
            // holding exactly 5 passes. The loop does not stop early, so every slot is still
            // filled.
            if (_itemCount >= recipeInfo.mRecipeResCount[Count])
            {
                ObjBlockMaterial[Count].SetActive(false);
            }
            else
            {
                _isImpossibleCombine = true;
                ObjBlockMaterial[Count].SetActive(true);
            }
		}

        ObjCompleteBlock.SetActive(false);

        ObjMaterial.SetActive(true);
        ObjRate.SetActive(true);
        ObjCombineButton.SetActive(true);
        ObjClose.SetActive(true);

        if (_isImpossibleCombine)
        {
            LbRate.text = "조합불가";
        }
        else

        {
            // The stored rate is scaled by 0.0001 for display, so 500000 shows as 50 %.
            LbRate.text = string.Format("성공 확률 : {0} % ", recipeInfo.mRate * 0.0001f);
        }
    }

    /// <summary>
    /// Waits out the combine clip started by Server_RecipeCombine, plays the result clip and sound,
    /// and only after that clip ends shows the completion overlay whose button calls
    /// OnclickCombineComplete; FailAnimation follows the same steps.
    /// </summary>
    private IEnumerator SuccessAnimation()
    {
        yield return new WaitForSeconds(AniRecipe.GetClip(animationName[(int)RECIPE_ANI.COMBINE]).length);

        AniRecipe.Play(animationName[(int)RECIPE_ANI.SUCCESS]);

		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(413);

        yield return new WaitForSeconds(AniRecipe.GetClip(animationName[(int)RECIPE_ANI.SUCCESS]).length);

        ObjCompleteBlock.SetActive(true);
    }

    private IEnumerator FailAnimation()
    {
        yield return new WaitForSeconds(AniRecipe.GetClip(animationName[(int)RECIPE_ANI.COMBINE]).length);

		AniRecipe.Play(animationName[(int)RECIPE_ANI.FAIL]);

		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(414);

		yield return new WaitForSeconds(AniRecipe.GetClip(animationName[(int)RECIPE_ANI.FAIL]).length);

        ObjCompleteBlock.SetActive(true);
    }

    /// <summary>
    /// workSort 1 runs the fail sequence and 2 the success one; any other value only plays the
    /// combine clip and sound and never shows the completion overlay. The result icon comes from
    /// the item now in inventoryslotIndex.
    /// </summary>
    private void Server_RecipeCombine(int workSort, int inventoryslotIndex)
    {
        ITEM_FACTOR[] _item = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[(int)UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo;

        S03_DATA_OBJECT _dataObj = S03_DATA_OBJECT.Instance;

        int _itemIndex = _item[inventoryslotIndex].mIndex;

        SpResultItemIcon.atlas = _dataObj.GetItemAtlas(_itemIndex);
        this.SpResultItemIcon.spriteName = UtilitySetting.GET_ITEM_2DSPR_NAME(_dataObj.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(_itemIndex));
		SpResultItemGradeBG.spriteName = UtilitySetting.GetItemGradeBGName(_itemIndex);

        AniRecipe.Play(animationName[(int)RECIPE_ANI.COMBINE]);

		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(412);

        SetResultCombine(workSort);

        if (1 == workSort)
        {
            // Stopping by name first restarts the sequence on a repeated result instead of running
            // two at once; a coroutine started by name can only be stopped by name.
            StopCoroutine("FailAnimation");
            StartCoroutine("FailAnimation");
        }
        else if (2 == workSort)
        {
            StopCoroutine("SuccessAnimation");
            StartCoroutine("SuccessAnimation");
        }
    }

    public void OnclickCombine()
    {
        if (_isImpossibleCombine)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("재료가 부족하여 조합이 불가합니다.");
            return;
        }

        ITEM_FACTOR[] _item = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[(int)UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo;

        int _tempIndex = -1;

        // There is no break, so if several slots hold the recipe item the last one found is used.
        for (int Count = 0; Count < _item.Length; Count++)
        {
            if (_item[Count].mIndex == recipeInfo.mIndex)
            {
                _tempIndex = Count;
            }
        }

        if (_tempIndex == -1)
        {
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1("도안이 존재하지 않습니다.");
            return;
        }

        // If the request is not sent nothing changes; otherwise rate, combine and close stay
        // hidden until the result arrives and ResetUI in OnclickCombineComplete restores them.
        if (!S02_NETWORK_OBJECT.Instance.T_USE_INVENTORY_ITEM(_tempIndex, -1))
        {
            return;
        }

        ObjRate.SetActive(false);

        ObjCombineButton.SetActive(false);
        ObjClose.SetActive(false);
    }

    public void OnclickClose()
    {
        this.DeActivateUI();
    }

    /// <summary>
    /// ResetUI recounts the materials from the inventory the combine has changed.
    /// </summary>
    public void OnclickCombineComplete()
    {
        ObjCompleteBlock.SetActive(false);

        ResetUI();
    }

    /// <summary>
    /// Only 1 and 2 change the label and line colors; other values keep the previous ones.
    /// </summary>
    private void SetResultCombine(int worksort)
    {
        if (worksort == 1)//실패
        {
            LbResultCombine.text = "조합 실패";
            LbResultCombine.color = new Color32(109, 109, 109, 255);

            Color32 _result_color = new Color32(105, 18, 18, 255);

            SpResultLine[0].color = _result_color;
            SpResultLine[1].color = _result_color;

        }
        else if (worksort == 2)//성공
        {
            LbResultCombine.text = "조합 성공";
            LbResultCombine.color = new Color32(255, 163, 79, 255);

            Color32 _result_color = new Color32(255, 255, 255, 255);

            SpResultLine[0].color = _result_color;
            SpResultLine[1].color = _result_color;
        }
    }
}
