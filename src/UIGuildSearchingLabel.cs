/*
 * Animates a label by appending one, two and then three dots to strLabel. It moves to the next
 * step every repeatTime seconds and wraps back to one dot.
 */
using UnityEngine;

public class UIGuildSearchingLabel : MonoBehaviour
{
    public string strLabel = null;
    public UILabel Lb_Str;

    int index = 0;
    float startTime;
    public float repeatTime = 0.5f;
    string[] arr_dot = new string[] { ".", "..", "..." };

    private void OnEnable()
    {
        index = 0;
        Set_Label();
    }

    private void Update()
    {
        if (!gameObject.activeSelf) return;
        if(Time.time - startTime > repeatTime)
        {
            index++;
            if (index >= arr_dot.Length) index = 0;
            Set_Label();
        }
    }

    private void Set_Label()
    {
        // Resetting startTime here restarts the interval on each step and on each enable; with 0.5
        // seconds, the dots change about twice a second.
        startTime = Time.time;
        Lb_Str.text = string.Format("{0}{1}", strLabel, arr_dot[index]);
    }
}
