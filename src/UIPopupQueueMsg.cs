/*
 * Each frame, hands at most one queued message from the global object to a popup chosen by
 * NoticeIndex. Value 1 uses the banner with Queue_Msg and value 2 the fading popup with
 * Queue_Msg2; a popup only receives a message when it is idle.
 */
using UnityEngine;

public class UIPopupQueueMsg : MonoBehaviour {

	public UIPopUpCommonMsg2 PopupMsg;
    public UIPopUpCommonMsg3 PopupMsg2;

	public int NoticeIndex = 1;

	void Update () {

		if(NoticeIndex == 1)
		{
			if(PopupMsg.IsExcuteMsg)
				return;

			if(S01_GLOBAL_OBJECT.Instance.Queue_Msg.Count == 0)
				return;
			
			PopupMsg.SetMessage(S01_GLOBAL_OBJECT.Instance.Queue_Msg.Dequeue());
		}
		else if(NoticeIndex == 2)
		{
			if(PopupMsg2.IsExcuteMsg)
				return;
			
			if(S01_GLOBAL_OBJECT.Instance.Queue_Msg2.Count == 0)
				return;
			
			PopupMsg2.SetMessage(S01_GLOBAL_OBJECT.Instance.Queue_Msg2.Dequeue());
		}			
	}
}
