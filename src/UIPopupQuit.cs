/*
 * Escape and OnClose hide this quit popup and broadcast event 23. The quit button exits the
 * application; the community button broadcasts the same event, then opens an external page.
 */
using UnityEngine;

public class UIPopupQuit : MonoBehaviour {

    void Update()
    {
    	if (Input.GetKeyDown(KeyCode.Escape))
      		OnClose();
    }

	public void OnClickQuit()
	{
		Application.Quit();
	}
	
	public void OnClickCommunity()
	{
		BroadCastMessenger.Broadcast(23);
		Application.OpenURL("https://community.example/game");
	}
	
	public void OnClose()
	{		
		gameObject.SetActive(false);
		BroadCastMessenger.Broadcast(23);
	}
}
