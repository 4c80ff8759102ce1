/*
 * Holds the label and sprite references that one attendance book entry displays.
 */
using UnityEngine;

public class AttendanceBookItem : MonoBehaviour
{
    public UILabel LBCount = null;
    public UISprite USIcon = null;

    public UISprite USCheck = null;
    public UISprite USSelect = null;
}
