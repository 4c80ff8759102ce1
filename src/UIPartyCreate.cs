/*
 * Owns at most one party popup at a time. Every create call first destroys the current popup, then
 * instantiates the UIPartyDefaultPopup prefab under the UI controller's popup root. It then
 * configures the popup by main type, owner flag and optional party list. Reset and Initialize only
 * close an open popup.
 */
using System.Collections.Generic;
using UnityEngine;


public class UIPartyCreate : MonoBehaviour
{
    private UIPartyDefault defaultPartySetting = null;

    public void Initialize()
    {
        initialize();
    }

    public void CreatePartyCreatePopup(int mainType, bool isPartyOwner = true)
    {
        ClosePartyCreatePopup();

        loadPartyDefaultSetting(mainType, isPartyOwner);
    }

    public void CreatePartyListPopup(List<C_PartyInfo> pratyInfo = null)
    {
        ClosePartyCreatePopup();
        Debug.Log("!!!!!");
        // Party lists use main type 2 with owner rights off.
        loadPartyDefaultSetting(2, false, pratyInfo);
    }
    public void Reset()
    {
        reset();
    }

    public void ClosePartyCreatePopup()
    {
        if (null != defaultPartySetting)
        {
            Destroy(defaultPartySetting.gameObject);
            // Clearing the reference makes further close calls do nothing.
            defaultPartySetting = null;
        }
    }

    private void initialize()
    {
        reset();
    }

    private void loadPartyDefaultSetting(int mainType, bool isPartyOwner,List<C_PartyInfo> pratyInfo = null)
    {
        GameObject obj = AssetLoad.CreateUIPrefabLoad("UIPartyDefaultPopup");

        if (null != obj)
        {
            obj.transform.parent = UIController.Instance.PopupRoot;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localRotation = Quaternion.identity;
            obj.transform.localScale = Vector3.one;
            defaultPartySetting = obj.GetComponent<UIPartyDefault>();
            // The popup is initialized with the depth of its own UIPanel before its type is set.
            defaultPartySetting.Initialize(obj.GetComponent<UIPanel>().depth);
            defaultPartySetting.SetActiveType(mainType, 0, isPartyOwner,true, pratyInfo);
        }
    }

    private void reset()
    {
        if (null != defaultPartySetting)
        {
            ClosePartyCreatePopup();
        }
    }

}
