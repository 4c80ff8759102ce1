/*
 * Slides a left-side menu between open and closed positions and switches its content between the
 * quest info panel and the party matching panel according to the selected shortcut tab. Initialize
 * resets the tabs and panels, then closes the menu. The background collider is enabled only while
 * the menu is open.
 */
using UnityEngine;

public class UI_LEFT_MENU : MonoBehaviour
{
    public UIQuestInfo questInfo;
    public UIPartyMatching partyMachInfo;
    public Transform partyContentsRoot;

    public UIMenuTab[] shortCutMenuTabs;
    public BoxCollider bgCollider;

    public bool IsActiveMenu { get; private set; }

    public int defaultActiveTabMenuIndex { get; private set; }

    public void Initialize()
    {
        initialize();

        setActiveMenu(false);
    }

    /// <summary>
    /// OnOpenMenu and OnCloseMenu both flip the current state rather than setting it, so either
    /// call opens a closed menu.
    /// </summary>
    public void OnOpenMenu()
    {
        IsActiveMenu = !IsActiveMenu;

        setActiveMenu(IsActiveMenu);
    }

    public void OnCloseMenu()
    {
        IsActiveMenu = !IsActiveMenu;
        setActiveMenu(IsActiveMenu);
    }

    public void SetActiveTab(int activeTabIndex)
    {
        if(shortCutMenuTabs != null)
        {
            for (int i = 0; i < shortCutMenuTabs.Length; i++)
            {
                // Each tab gets its own index and a flag for whether it is the requested one; an
                // index outside the array leaves every tab inactive.
                shortCutMenuTabs[i].Initialze((i == activeTabIndex) ? true : false, i);
            }
        }

        setActiveTabContents(activeTabIndex);
    }

    public void UpdateQuestInfo()
    {
        if (null != questInfo)
            questInfo.UpdateQuestInfoIconState();
    }

    public void Reset()
    {
        reset();
    }

    void initialize()
    {
        reset();
    }

    void setActiveMenu(bool isActive)
    {
        Vector3 pos = transform.localPosition;

        if (isActive)
        {
            // Only the x coordinate differs: 236 when open, -100 when closed. The localPosition
            // read above is always replaced.
            pos = (new Vector3(236, -161, 0));
        }
        else
        {
            pos = (new Vector3(-100, -161, 0));
        }

        if(null != bgCollider)
        {
            UtilitySetting.SET_ENABLE_BOXCOLLIDER(isActive, bgCollider);
        }

        IsActiveMenu = isActive;
        transform.localPosition = pos;
    }

    void setActiveTabContents(int activeContentsIndex)
    {
        // Index 0 shows quest info; any other value, including -1, shows the party panel.
        if (activeContentsIndex == 0)
        {
            setActiveQuestInfoRoot(true);
            setActivePartyInfoRoot(false);
        }
        else
        {
            setActiveQuestInfoRoot(false);
            setActivePartyInfoRoot(true);
        }
    }

    void setActiveQuestInfoRoot(bool isActive)
    {
        if (null != questInfo)
            questInfo.SetActiveVisible(isActive);
    }

    void setActivePartyInfoRoot(bool isActive)
    {
        if (null != partyMachInfo)
            partyMachInfo.SetActivate(isActive);
    }

    void reset()
    {
        // Tab 1 is highlighted first, then the field is set to -1, so the contents call at the end
        // takes the non-zero branch and shows the party panel.
        defaultActiveTabMenuIndex = 1;

        if(shortCutMenuTabs != null)
        {
            for(int i = 0; i < shortCutMenuTabs.Length; i++)
            {
                shortCutMenuTabs[i].Initialze((i == defaultActiveTabMenuIndex) ? true : false, i);
            }
        }

        defaultActiveTabMenuIndex = -1;

        if(null != questInfo)
            questInfo.Initialize();

        if(null != partyMachInfo)
            partyMachInfo.Initialize();

        setActiveTabContents(defaultActiveTabMenuIndex);
    }
}
