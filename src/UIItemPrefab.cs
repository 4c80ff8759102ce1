using UnityEngine;

/// <summary>
/// When IsSelectItem is false, the slot shows no selection sprite and takes no clicks.
/// </summary>
public class UIItemPrefab : MonoBehaviour
{
    /// <summary>
    /// 아이템 선택된 경우 스프라이트
    /// </summary>
    public UISprite UPSelect;
    /// <summary>
    /// 아이템 아이콘
    /// </summary>
    public UISprite UPIcon;
    /// <summary>
    /// 아이템 선택여부 아이콘
    /// </summary>
    public bool IsSelectItem = true;

    void Awake()
    {
        // One chained assignment disables both the selection sprite and the BoxCollider.
        if (!IsSelectItem)
            UPSelect.enabled = GetComponent<BoxCollider>().enabled = false;
    }
}
