/*
 * Plays a draining fill on this object's UISprite, which hides itself once the fill runs out.
 * Initialze refills the sprite to full and sets whether the object is shown. Update then lowers
 * fillAmount each frame and hides the object when it reaches 0.
 */
using UnityEngine;

public class UIBuffSkillEffector : MonoBehaviour
{
    private UISprite _sprBuffBgEffect = null;
    
    void Awake()
    {
        _sprBuffBgEffect = this.gameObject.GetComponent<UISprite>();
    }
    
    void Update()
    {
        if (null == _sprBuffBgEffect)
        {
            return;
        }

        if (_sprBuffBgEffect.gameObject.activeSelf)
        {
            // It drains at GLOBAL_DELTA_T per second, so a full drain takes 1 / GLOBAL_DELTA_T
            // seconds; with a value of 1 it takes one second.
            _sprBuffBgEffect.fillAmount -= Time.deltaTime * UtilitySetting.GLOBAL_DELTA_T;

            if (_sprBuffBgEffect.fillAmount <= 0f)
            {
                reset(false);
            }
        }
    }

    public void Initialze(bool isActive)
    {
        initialze(isActive);
    }

    private void initialze(bool isActive)
    {
        reset(isActive);
    }


    /// <summary>
    /// Refills the sprite before the object is shown or hidden, so each activation starts from
    /// full.
    /// </summary>
    private void reset(bool isActive)
    {
        if (null != _sprBuffBgEffect)
        {
            _sprBuffBgEffect.fillAmount = 1.0f;
        }
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, this.gameObject);
    }
}
