/*
 * Copies Amount into the sibling UISprite's fillAmount every frame, so animating Amount drives the
 * fill; nothing happens if there is no UISprite.
 */
using UnityEngine;

public class UI_Sprite_Fill_Anim : MonoBehaviour
{
    UISprite sp = null;
    public float Amount = 0f;

    void Awake()
    {
        sp = GetComponent<UISprite>();
    }

    void Update()
    {
        if(null != sp)
        {
            sp.fillAmount = Amount;
        }
    }
}
