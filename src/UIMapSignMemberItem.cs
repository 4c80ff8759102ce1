/*
 * Fills one row's name and level labels; both labels must be assigned beforehand.
 */
using UnityEngine;

public class UIMapSignMemberItem : MonoBehaviour
{
    public UILabel        LBName;
    public UILabel        LBLevel;

    public void Set(string name, int level)
    {
        this.LBName.text  = name;
        this.LBLevel.text = level.ToString();
    }
}
