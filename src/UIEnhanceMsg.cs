/*
 * Shows one floating stat-change line and runs its tween life. SetMsg writes the text and
 * schedules MovePosition. MovePosition either starts the rise-and-fade exit and announces the
 * change so the next line can spawn, or plays the entry tween forward again.
 */
using UnityEngine;

public class UIEnhanceMsg : MonoBehaviour
{
    public UILabel LbText;
    public UISprite USBG;
    public TweenPosition TweenP;
    public TweenAlpha[] TweenA = new TweenAlpha[2];

    public void SetMsg(int value, int prevalue, int afftervalue)
    {
        if (prevalue > afftervalue)
        {
            // A red down arrow means the value fell, a green up arrow means it rose, and "=" means
            // no change. The amount is the absolute difference, so going from 200 to 300 shows
            // ▲100.
            LbText.text = string.Format("체력 {0} ([FF0000FF]▼[-]{1}) ", value, Mathf.Abs(prevalue - afftervalue));
        }
        else if (prevalue < afftervalue)
        {
            LbText.text = string.Format("체력 {0} ([48FF00FF]▲[-]{1}) ", value, Mathf.Abs(prevalue - afftervalue));
        }
        else
        {
            LbText.text = string.Format("체력 {0} (={1}) ", value, Mathf.Abs(prevalue - afftervalue));
        }

        // Waits for the entry tween plus 0.7 seconds before moving on.
        Invoke("MovePosition", 0.7f + TweenP.duration);
    }
    void MovePosition()
    {
        // At or above the origin, the tween is retargeted from 0 up to 85, and the object is
        // destroyed once the first fade's duration has passed. Below the origin, the tween is only
        // played again and nothing further is scheduled.
        if (transform.localPosition.y >= 0)
        {
            TweenP.from = new Vector3(0, 0, 0);
            TweenP.to = new Vector3(0, 85, 0);

            // Sent before the exit tween starts; UIEnhanceStatMsg answers it by spawning the next
            // line.
            BroadCastMessenger.Broadcast(Broadcast.UICONTROLLER_CHANGE_STAT_NOTI);

            TweenP.ResetToBeginning();
            TweenP.PlayForward();
            TweenA[0].PlayForward();
            TweenA[1].PlayForward();
            Invoke("Destroy", TweenA[0].duration);
        }
        else
        {
            TweenP.PlayForward();
        }
    }

    void Destroy()
    {
        Destroy(gameObject);
    }
}
