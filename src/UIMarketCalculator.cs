using UnityEngine;

/// <summary>
/// Keypad of the market listing popup. OpenCalculator starts it on one field's value and limit;
/// every key press hands the new value straight back through UIMarketRegistPopup.SetCalculator,
/// so the popup's labels and totals follow each key.
/// </summary>
public class UIMarketCalculator : MonoBehaviour
{
    private UIMarketRegistPopup ownerPopup;

    private int inputValue;
    private int maxValue;

    public void Init(UIMarketRegistPopup owner)
    {
        ownerPopup = owner;
    }

    /// <summary>
    /// Keys go on from the field's shown value, so backspace works on what the player sees.
    /// </summary>
    public void OpenCalculator(int currValue, int max)
    {
        maxValue = max;
        inputValue = currValue > maxValue ? maxValue : currValue;

        gameObject.SetActive(true);
    }

    /// <summary>
    /// The clicked key's name is the digit it enters, as in UICalculator. A value past the limit
    /// becomes the limit.
    /// </summary>
    public void OnClick_KeyPad(GameObject clickedObj)
    {
        int digit;
        if (!int.TryParse(clickedObj.name, out digit))
            return;

        long value = (long)inputValue * 10 + digit;
        inputValue = value > maxValue ? maxValue : (int)value;

        ownerPopup.SetCalculator(inputValue);
    }

    public void OnClick_BackSpace()
    {
        inputValue /= 10;

        ownerPopup.SetCalculator(inputValue);
    }

    public void OnClick_Reset()
    {
        inputValue = 0;

        ownerPopup.SetCalculator(inputValue);
    }

    public void OnClick_Max()
    {
        inputValue = maxValue;

        ownerPopup.SetCalculator(inputValue);
    }

    public void OnClick_Close()
    {
        gameObject.SetActive(false);
    }
}
