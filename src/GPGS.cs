using UnityEngine;

/// <summary>
/// Platform account sign-in, on the TITLE/GPGS object that the login panel creates. A signed-in
/// account is kept in S01_GLOBAL_OBJECT (GoogleID, UserEmailAdress), then the login panel goes on
/// to the server list as with an ID/PASSWORD login.
/// </summary>
public class GPGS : MonoBehaviour
{
	public void GPGS_Login()
	{
		string userId;
		if (!PlatformSignIn.SignIn(out userId))
		{
			COMMONPanelUI commonPanel = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "COMMON").CurrSceneUIObj.GetComponent<COMMONPanelUI>();
			if (null != commonPanel)
			{
				commonPanel.SetLabelText(" 구글 연동 실패... 다시 시도 해 주세요", Color.red);
			}
			return;
		}

		// The platform account name serves as both the id and the mail address sent with T_LOAD.
		S01_GLOBAL_OBJECT.Instance.GoogleID = userId;
		S01_GLOBAL_OBJECT.Instance.UserEmailAdress = userId;

		LOGINPanelUI loginPanel = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "LOGIN").CurrSceneUIObj.GetComponent<LOGINPanelUI>();
		if (null != loginPanel)
		{
			loginPanel.ChangeStep(0);
		}
	}
}
