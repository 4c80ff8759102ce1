/*
 * Shows the connection type and battery state in the in-game HUD. Awake picks a carrier or Wi-Fi
 * sprite once, from Unity's reachability and the Amount tiers. Update polls the battery about
 * every 30 seconds, coloring and filling the battery sprite and writing its percentage into the
 * label.
 */
using UnityEngine;
using System;

public class UIInGameInternetStatus : MonoBehaviour {

	public UISprite SPInternetDynamic;
	public UILabel LBInterNetStatus;
	
	public UISprite SPBatteryStatus;
	
	private TimeSpan curTime;
	private float Amount;
	/// <summary>
	/// Starting at 30 makes the first Update exceed the threshold, so the battery is shown on the
	/// first frame; UpdateBatteryUI then resets the counter to 0 for the next wait.
	/// </summary>
	private float Inverval = 30;
	
	void Awake()
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{

		}
		// 통신사
		else if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
		{
			// Three tiers: below 0.04 gives sprite 01, below 1.0 gives 02, and anything else gives
			// 03.
			if (Amount < 0.04f){
				SPInternetDynamic.spriteName = "UI_IMG_LTE_01";
			}
			else if (Amount < 1.0f){
				SPInternetDynamic.spriteName = "UI_IMG_LTE_02";
			}
			else {
				SPInternetDynamic.spriteName = "UI_IMG_LTE_03";
			}
		}
		else
		{
			if (Amount < 0.04f){
				SPInternetDynamic.spriteName = "UI_IMG_WAFI_01";
			}
			else if (Amount < 1.0f){
				SPInternetDynamic.spriteName = "UI_IMG_WAFI_02";
			}
			else {
				SPInternetDynamic.spriteName = "UI_IMG_WAFI_03";
			}
		}
	}
	
	public void UpdateBatteryUI()
	{
		Inverval = 0;
		float battery = SystemInfo.batteryLevel;
		if (battery < 0.3f)
			SPBatteryStatus.color = Color.red;
		else if (battery > 0.2f)
			SPBatteryStatus.color = new Color(0 , 255.0f/255.0f , 44.0f/255.0f) ;
		SPBatteryStatus.fillAmount = battery;
		
		// The level is shown as a percent; for example, 0.5 is displayed as "50%".
		LBInterNetStatus.text = string.Format("{0}%",battery*100);
	}

	void Update () {
		Inverval += Time.deltaTime;
		if (Inverval > 30f)
		{
			UpdateBatteryUI();
		}
	}

}
