/*
 * Shows details for one costume inside the combine screen and passes the player's choice on to
 * that screen. Initialize fills the fixed labels and hides the popup. SetActive hands the slot
 * data to the equipment info view and shows or hides the popup. The two register handlers find the
 * "Costume_recipe" screen through UIController and have its UICostumeCombine take the selected
 * item as either the main item or a material. Exit and Reset clear the info view and hide the
 * popup.
 */
using UnityEngine;

public class UICostumeInfoPopup : MonoBehaviour
{
    #region Public Properties
    /// <summary>
    /// 팝업창
    /// </summary>
    public UIEquipmentInfo_new _itemData;
    /// <summary>
    /// 아이템 갯수
    /// </summary>
    public UILabel _itemAmountLabel;
    /// <summary>
    /// 합성에 추가할 수 없는 아이템 종류가 있을 때 나오는 문구
    /// </summary>
    public UILabel _warningDescLabel;
    public UILabel[] BtnLabels;
    /// <summary>
    /// The amount label always shows 1, written once in initialize.
    /// </summary>
    private const int itemAmount = 1;
    #endregion

    #region Constant Properties
    #endregion

    #region Public Method
    public void Initialize()
    {
        initialize();
    }

    public void SetActive(bool isActive, int type, int slotIndex, int itemInvenSlotIndex, UIAtlas currSelectAtlas, bool isSubWeapon = false)
    {
        // With no atlas the call returns before anything changes, so the popup keeps its current
        // visibility.
        if(null == currSelectAtlas)
        {
            return;
        }

        if(null != _itemData)
        {
            _itemData.SetActivateForCostumeInfo(isActive, type, slotIndex, itemInvenSlotIndex, currSelectAtlas);
        }
        setActivate(isActive);
    }

    //합성창에 추가 버튼을 누르면 등록됨.
    public void OnClickRegisterCostumeMainSlot()
    {
        // Nothing happens if the recipe screen isn't registered with UIController or has no
        // UICostumeCombine component.
        UIObj uiobj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "Costume_recipe");
        if(null != uiobj)
        {
            UICostumeCombine itemSlot = uiobj.CurrSceneUIObj.GetComponent<UICostumeCombine>();
            if(null != itemSlot)
            {
                itemSlot.SetRegisterMainCostumeItemData();
            }
        }
    }

    public void OnClickRegisterCostumeMaterialSlot()
    {
        UIObj uiobj = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "Costume_recipe");
        if(null != uiobj)
        {
            UICostumeCombine itemSlot = uiobj.CurrSceneUIObj.GetComponent<UICostumeCombine>();
            if(null != itemSlot)
            {
                itemSlot.SetRegisterMaterialCostumeItemData();
            }
        }
    }

    public void OnClickExit()
    {
        reset();
    }

    public void Reset()
    {
        reset();
    }
    #endregion

    #region Private Method
    void initialize()
    {
        if(null != _itemData)
        {
            _itemData.Initialize();
        }
        if(null != _itemAmountLabel)
        {
            UtilitySetting.SET_LABEL(_itemAmountLabel, itemAmount.ToString(), Color.white);
        }
        if (null != _warningDescLabel)
        {
            UtilitySetting.SET_LABEL(_warningDescLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE((int)UtilitySetting.E_COSTUME_COMBINE_UI_MESSAGE.COSTUME_COMBINE_INFO_WARNING), Color.red);
        }

        if(null != BtnLabels)
        {
            for(int i = 0; i < BtnLabels.Length; ++i)
            {
                if(null != BtnLabels[i])
                {
                    // Button labels take consecutive message ids starting at
                    // COSTUME_COLLECTION_INFO_BTN_UP; for example, BtnLabels[2] gets BTN_UP + 2.
                    // The array order in the inspector must therefore follow the message table.
                    UtilitySetting.SET_LABEL(BtnLabels[i], S03_DATA_OBJECT.Instance.GET_MESSAGE((int)UtilitySetting.E_COSTUME_COMBINE_UI_MESSAGE.COSTUME_COLLECTION_INFO_BTN_UP + i), Color.white);
                }
            }
        }
        
        // The popup starts hidden until SetActive shows it.
        setActivate(false);
    }
    void setActivate(bool isActive)
    {
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, this.gameObject);
    }

    void reset()
    {
        if(null != _itemData)
        {
            _itemData.Reset();
        }

        setActivate(false);
    }
    #endregion
}
