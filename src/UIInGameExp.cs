/*
 * Shows progress toward the next level as a bar and a percentage label. Both public entry points
 * read the same fraction from UtilitySetting and push it into the bar and the label.
 */
using UnityEngine;

public class UIInGameExp : MonoBehaviour {

	public UIProgressBar UPExp;
	public UILabel ExpLabel;
	public UILabel LB_Exp;
	
	public void InitialzeSetData()
	{
		setExpData(UtilitySetting.GetCurrLevelUpExperiencePercent());
	}
	
	public void UpdateExpData()
	{
		setExpData(UtilitySetting.GetCurrLevelUpExperiencePercent());
	}
	
	private void setExpData (float value)
	{
		setExpGauge(value);
		// The fraction is scaled to a percent with two decimals; for example, 0.1234 becomes
		// "12.34%".
		setExpGaugeLabel(string.Format("{0:F2}%",(value*100)));

	}
	
	private void setExpGauge(float value)
	{
		// Each widget is null-checked, so either one can be left unassigned.
		if( null != UPExp)
		{
			UPExp.value = value;
		}
	}
	
	private void setExpGaugeLabel(string message)
	{
		if (null != ExpLabel)
		{
			UtilitySetting.SET_LABEL(ExpLabel, message, Color.white);
		}
	}
	
	private void setExpLabel() 
	{
		
		if (null != LB_Exp)
		{
			UtilitySetting.SET_LABEL(LB_Exp, S03_DATA_OBJECT.Instance.GET_MESSAGE(128), Color.white);
		}
	}
	
	private void reset()
	{
		setExpLabel();
		setExpGaugeLabel(string.Empty);
		setExpGauge(0);
	}
}
