/*
 * Shows and toggles six chat filter options. Each option is stored as a PlayerPrefs int, where 1
 * means checked and is also the default when nothing is saved. OnEnable redraws the checkmarks
 * from the saved values each time the panel is shown. ClickOptionBtn flips one option, updating
 * its checkmark, its saved value and the matching IsCheck flag on UIInGame's chat controller.
 */
using UnityEngine;

public class UIChatOption : MonoBehaviour {

    /// <summary>
    /// Checkmark sprites indexed 0..5, in order normal, trade, party, guild, whisper and tribe. A
    /// hidden sprite means the option is off, and the array needs at least six entries.
    /// </summary>
    public UISprite[] Img_Checker;

    /// <summary>
    /// Rereading on every enable keeps the checkmarks in step with PlayerPrefs each time the panel
    /// is reopened, for example through UIChat.OnClickBtnOption.
    /// </summary>
    private void OnEnable()
    {
        SetChecker();
        
    }

    /// <summary>
    /// Sets checkers 0..5 from the saved settings.
    /// </summary>
    private void SetChecker()
    {
        // A missing key counts as 1, so every option shows as checked until a value is saved.
        if(PlayerPrefs.GetInt("CHAT_OPTION_NORMAL", 1) == 1)
        {
            Img_Checker[0].gameObject.SetActive(true);
        }
        else
        {
            Img_Checker[0].gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt("CHAT_OPTION_TRADE", 1) == 1)
        {
            Img_Checker[1].gameObject.SetActive(true);
        }
        else
        {
            Img_Checker[1].gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt("CHAT_OPTION_PARTY", 1) == 1)
        {
            Img_Checker[2].gameObject.SetActive(true);
        }
        else
        {
            Img_Checker[2].gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt("CHAT_OPTION_GUILD", 1) == 1)
        {
            Img_Checker[3].gameObject.SetActive(true);
        }
        else
        {
            Img_Checker[3].gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt("CHAT_OPTION_WHISPER", 1) == 1)
        {
            Img_Checker[4].gameObject.SetActive(true);
        }
        else
        {
            Img_Checker[4].gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt("CHAT_OPTION_TRIBE", 1) == 1)
        {
            Img_Checker[5].gameObject.SetActive(true);
        }
        else
        {
            Img_Checker[5].gameObject.SetActive(false);
        }
    }

    public void ClickOptionBtn(GameObject obj)
    {
        // Picks the option from the first digit 0..5 in the clicked object's name, tested in
        // ascending order. A name with no such digit changes nothing.
        if(obj.name.Contains("0"))
        {
            // Each branch reads the saved value, not the checkmark, and writes the opposite value.
            // The chat controller flag is updated only when UIInGame.Instance exists, while the
            // saved value and the checkmark change either way.
            if(PlayerPrefs.GetInt("CHAT_OPTION_NORMAL", 1) == 1)
            {
                Img_Checker[0].gameObject.SetActive(false);
                PlayerPrefs.SetInt("CHAT_OPTION_NORMAL", 0);
                if (UIInGame.Instance != null)
                {
                    UIInGame.Instance.UIIngameChat.IsCheckNormal = false;
                }
            }
            else
            {
                Img_Checker[0].gameObject.SetActive(true);
                PlayerPrefs.SetInt("CHAT_OPTION_NORMAL", 1);
                if (UIInGame.Instance != null)
                {
                    UIInGame.Instance.UIIngameChat.IsCheckNormal = true;
                }
            }

        }
        else if(obj.name.Contains("1"))
        {
            if (PlayerPrefs.GetInt("CHAT_OPTION_TRADE", 1) == 1)
            {
                Img_Checker[1].gameObject.SetActive(false);
                PlayerPrefs.SetInt("CHAT_OPTION_TRADE", 0);
                if (UIInGame.Instance != null)
                {
                    UIInGame.Instance.UIIngameChat.IsCheckTrade = false;
                }
            }
            else
            {
                Img_Checker[1].gameObject.SetActive(true);
                PlayerPrefs.SetInt("CHAT_OPTION_TRADE", 1);
                if (UIInGame.Instance != null)
                {
                    UIInGame.Instance.UIIngameChat.IsCheckTrade = true;
                }
            }
        }
        else if(obj.name.Contains("2"))
        {
            if (PlayerPrefs.GetInt("CHAT_OPTION_PARTY", 1) == 1)
            {
                Img_Checker[2].gameObject.SetActive(false);
                PlayerPrefs.SetInt("CHAT_OPTION_PARTY", 0);
                if (UIInGame.Instance != null)
                {
                    UIInGame.Instance.UIIngameChat.IsCheckParty = false;
                }
            }
            else
            {
                Img_Checker[2].gameObject.SetActive(true);
                PlayerPrefs.SetInt("CHAT_OPTION_PARTY", 1);
                if (UIInGame.Instance != null)
                {
                    UIInGame.Instance.UIIngameChat.IsCheckParty = true;
                }
            }
        }
        else if(obj.name.Contains("3"))
        {
            if (PlayerPrefs.GetInt("CHAT_OPTION_GUILD", 1) == 1)
            {
                Img_Checker[3].gameObject.SetActive(false);
                PlayerPrefs.SetInt("CHAT_OPTION_GUILD", 0);
                if (UIInGame.Instance != null)
                {
                    UIInGame.Instance.UIIngameChat.IsCheckGuild = false;
                }
            }
            else
            {
                Img_Checker[3].gameObject.SetActive(true);
                PlayerPrefs.SetInt("CHAT_OPTION_GUILD", 1);
                if (UIInGame.Instance != null)
                {
                    UIInGame.Instance.UIIngameChat.IsCheckGuild = true;
                }
            }
        }
        else if(obj.name.Contains("4"))
        {
            if (PlayerPrefs.GetInt("CHAT_OPTION_WHISPER", 1) == 1)
            {
                Img_Checker[4].gameObject.SetActive(false);
                PlayerPrefs.SetInt("CHAT_OPTION_WHISPER", 0);
                if (UIInGame.Instance != null)
                {
                    UIInGame.Instance.UIIngameChat.IsCheckWhisper = false;
                }
            }
            else
            {
                Img_Checker[4].gameObject.SetActive(true);
                PlayerPrefs.SetInt("CHAT_OPTION_WHISPER", 1);
                if (UIInGame.Instance != null)
                {
                    UIInGame.Instance.UIIngameChat.IsCheckWhisper = true;
                }
            }
        }
        else if (obj.name.Contains("5"))
        {
            if (PlayerPrefs.GetInt("CHAT_OPTION_TRIBE", 1) == 1)
            {
                Img_Checker[5].gameObject.SetActive(false);
                PlayerPrefs.SetInt("CHAT_OPTION_TRIBE", 0);
                if (UIInGame.Instance != null)
                {
                    UIInGame.Instance.UIIngameChat.IsCheckTribe = false;
                }
            }
            else
            {
                Img_Checker[5].gameObject.SetActive(true);
                PlayerPrefs.SetInt("CHAT_OPTION_TRIBE", 1);
                if (UIInGame.Instance != null)
                {
                    UIInGame.Instance.UIIngameChat.IsCheckTribe = true;
                }
            }
        }
    }
}
