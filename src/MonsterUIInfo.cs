/*
 * Holds references to a monster's overhead UI widgets, such as its name label, guild and lock-on
 * icons and HP slider, for other scripts to set.
 */
using UnityEngine;

public class MonsterUIInfo : MonoBehaviour
{
    //Widget UI
    //UINameLabel에서 우선..몬스터 UI Panel
    public GameObject UIObj;
    public UILabel NameLabel;
    public GameObject Obj_GuildIcon;
    public UISprite Sp_TribeBG;
    public UISprite Sp_GuildIcon;
    public GameObject LockOnIcon;
    public GameObject LockOnIcon2;
    public GameObject GuildWarIcon;
    public GameObject GuildDeclareIcon;

    //Hp..
    public UISlider HpRoot;
}
