/*
 * Builds an entry string from the names of the keypad buttons pressed and shows it on ValueLabel.
 * On confirm it copies the string to ResultLabel and hides the panel; close clears the string
 * without copying it.
 */
using UnityEngine;

public class UICalculator : MonoBehaviour
{
    public UILabel ValueLabel;
    public UILabel ResultLabel;

    private int MaxValue = 0;

    private string ResultValue = string.Empty;



    void Start()
    {
        ResultValue = string.Empty;
    }

    public void SetMaxValue(int maxValue)
    {
        MaxValue = maxValue;
    }

    public void OnClick_KeyPad(GameObject clickedObj)
    {
        // Appends only while the string holds 15 characters or fewer, so with one-character key
        // names input stops at 16 characters.
        if (ResultValue.Length > 15)
            return;

        // The pressed key's GameObject name is the text appended, so each keypad button must be
        // named after the digit it enters.
        ResultValue += clickedObj.name;

        PrintValue();
    }

    public void OnClick_BackSpace()
    {
        int len = ResultValue.Length;

        if (len <= 0)
            return;

        ResultValue = ResultValue.Remove(len - 1, 1);

        PrintValue();
    }

    public void OnClick_Reset()
    {
        Reset();
    }

    public void Reset()
    {
        ResultValue = string.Empty;

        PrintValue();
    }

    public void OnClick_Max()
    {
        // Uses whatever SetMaxValue stored; before any call to SetMaxValue this gives "0".
        ResultValue = MaxValue.ToString();

        PrintValue();
    }

    public void PrintValue()
    {
        ValueLabel.text = ResultValue;
    }

    public void OnClick_Confirm()
    {
        if (ResultLabel == null)
        {
            Debug.LogError("계산 값을 전달할 UILabel이 설정되지 않았습니다.");
            return;
        }

        ResultLabel.text = ResultValue;

        ResultValue = string.Empty;

        PrintValue();

        gameObject.SetActive(false);
    }

    public void OnClick_Close()
    {
        ResultValue = string.Empty;

        PrintValue();

        gameObject.SetActive(false);
    }
}
