/*
 * SetLabel shows the object with new text and schedules Destroy by name, which only deactivates
 * it.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessageClear : MonoBehaviour
{
    public UILabel lb;

    public void SetLabel(string text)
    {
        this.gameObject.SetActive(true);
        lb.text = text;
        CancelInvoke("Destroy");
        Invoke("Destroy", 3.0f);
    }

    void Destroy()
    {
        this.gameObject.SetActive(false);
    }
   
}
