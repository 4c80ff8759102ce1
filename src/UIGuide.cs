/*
 * Guide menu that opens a shared UIGuideWindow on demand. The first request loads the window
 * prefab under UIController and caches it, later requests reactivate the cached window, and each
 * then shows the chosen page. Closing the menu destroys the window, and Unity's null comparison on
 * a destroyed object makes the next request load it again.
 */
using UnityEngine;

public class UIGuide : MonoBehaviour
{
    public GameObject Obj_GuideMenu;

    UIGuideWindow GuideWindow;

    /////////////////////////////////////////////////////////////////
    //Function

    public void Init()
    {
        ResetGuide();
    }

    public void ResetGuide()
    {
        Obj_GuideMenu.SetActive(false);
    }

    /////////////////////////////////////////////////////////////////
    //Button_Function

    public void OnClickSkill()
    {
        CheckExistentPrefab(UIGuideWindow.eGuide.Skill);
    }

    public void OnClickPotion()
    {
        CheckExistentPrefab(UIGuideWindow.eGuide.Potion);
    }

    public void OnClickSubWeapon()
    {
        CheckExistentPrefab(UIGuideWindow.eGuide.SubWeapon);
    }

    public void OnClickCharacter()
    {
        CheckExistentPrefab(UIGuideWindow.eGuide.Character);
    }

    public void OnClickAtkMode()
    {
        CheckExistentPrefab(UIGuideWindow.eGuide.AtkMode);
    }

    public void OnClickClose_GuideMenu()
    {
        if (null != GuideWindow)
        {
            // Destroying the window also unregisters it from UIController.
            GuideWindow.GuideObjDestory();
        }

        Obj_GuideMenu.SetActive(false);
    }

    /////////////////////////////////////////////////////////////////

    public void CheckTutorial()
    {
        // With None, SelectGuideMenu shows no page, and the following call steps the window's
        // tutorial to its first page.
        CheckExistentPrefab(UIGuideWindow.eGuide.None);
        GuideWindow.OnClickNext_GuideTutorial();
    }

    void CheckExistentPrefab(UIGuideWindow.eGuide eGuideType)
    {
        if (null == GuideWindow)
        {
            UILoadGuide();
        }
        else
        {
            GuideWindow.ActivateUI();
        }

        GuideWindow.SelectGuideMenu(eGuideType);
    }

    //UIPrefab Load 할때 처리로서 한번만 찾으면 됨 따라서 FindUI 사용하는 경우는 자제 할 것
    void UILoadGuide()
    {
        GameObject ui = AssetLoad.CreateUIPrefabLoad("UIGuideWindow");
        if (null != ui)
        {
            // Parenting is followed by a local transform reset, so the prefab sits at the
            // controller origin at unit scale whatever its saved transform.
            ui.transform.parent = UIController.Instance.transform;
            ui.transform.localPosition = Vector3.zero;
            ui.transform.localScale = Vector3.one;
            ui.transform.localRotation = Quaternion.identity;

            GuideWindow = ui.GetComponent<UIGuideWindow>();
            // The window passes its own panel depth to Initialize.
            GuideWindow.Initialize(GuideWindow.GetComponent<UIPanel>().depth);

            // This registration pairs with RemoveCurrentSceneUIPrefabs in GuideObjDestory.
            UIController.Instance.AddCurrentSceneUIPrefabs(GuideWindow);
        }
    }
}
