/*
 * Fills the detail panel for the chosen tribe: a name label with a per-tribe gradient, description
 * lines taken from the message table, a tinted blur effect and one highlighted tribe sprite.
 * Initialize must run first, because it builds the tribeColor table that the blur and description
 * code index into. It then shows JUNG768's text and hides all three tribe sprites.
 * SetSelectTribeInfo is called on each later selection, ignores indices below JUNG768, and updates
 * the sprites, blur, name and description in that order.
 */
using UnityEngine;
using Global;

public class TribeInfo :	MonoBehaviour	{

	
	public UILabel TribeNameLabel;
	public UILabel[] TribeDescLabel;
	public GameObject[] TribeUISpr;
	public UISprite TribeEffectBlurSpr;

	/// <summary>
	/// Three colors indexed by tribe enum value, built in setColor; null until Initialize runs.
	/// </summary>
	private Color[] tribeColor;

	//==================================================================================================//
	#region Interface_Function

	public void Initialize()
	{
		reset();
	}

	public void SetSelectTribeInfo(int currSelectTribeIndex)
	{
		if (currSelectTribeIndex < (int)S00_DATA_CONTAINER.EN_Avatar_Consortium.JUNG768)
			return;

		setActiveTribeUISpr(currSelectTribeIndex);
		setEffectBlurColor(currSelectTribeIndex);
		setTribeNameLabel(currSelectTribeIndex);
		setTribeDescLabel(currSelectTribeIndex);
	}

	public void SetActive(bool isActive)
	{
		setActive(isActive);
	}

	#endregion

	//==================================================================================================//

	#region Private_Function

	private void setEffectBlurColor(int selectTribeIndex)
	{
		Color getColor = Color.black;
		// Any tribe outside the three cases tints the blur black.
		switch (selectTribeIndex)
		{
			case (int)S00_DATA_CONTAINER.EN_Avatar_Consortium.JUNG768:	getColor = tribeColor[0];	break;
			case (int)S00_DATA_CONTAINER.EN_Avatar_Consortium.SAPA:		getColor = tribeColor[1];	break;
			case (int)S00_DATA_CONTAINER.EN_Avatar_Consortium.MAGYO:	getColor = tribeColor[2];	break;
			default:													getColor = Color.black;		break;
		}
		if (null != TribeEffectBlurSpr)
		{
			TribeEffectBlurSpr.color = getColor;
		}
	}

	private void setTribeNameLabel(int currSelectTribeIndex)
    {
		if (null == TribeNameLabel) return;
		// Stays -1 for an unmatched tribe, so that message id is what gets requested.
		int msgIndex = -1;
		// The top gradient is always white; only the bottom color depends on the tribe, and an
		// unmatched tribe keeps the previous bottom color.
		TribeNameLabel.gradientTop = new Color32(255, 255, 255, 255);
		switch (currSelectTribeIndex)
        {
			case (int)S00_DATA_CONTAINER.EN_Avatar_Consortium.JUNG768:
				msgIndex = 61;
				TribeNameLabel.gradientBottom = new Color32(194, 236, 255, 255);
				break;
			case (int)S00_DATA_CONTAINER.EN_Avatar_Consortium.SAPA:
				msgIndex = 67;
				TribeNameLabel.gradientBottom = new Color32(231, 202, 255, 255);
				break;
			case (int)S00_DATA_CONTAINER.EN_Avatar_Consortium.MAGYO:
				msgIndex = 73;
				TribeNameLabel.gradientBottom = new Color32(255, 172, 172, 255);
				break;
			default:
				break;
        }
		UtilitySetting.SET_LABEL_FIXCOLOR(TribeNameLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(msgIndex));
	}

	private void setTribeDescLabel(int currSelectTribeIndex)
    {
		if (null == TribeDescLabel)
			return;

		// Only indices 0 through 3 pass these two checks.
		if (currSelectTribeIndex < 0)
			return;

		if (currSelectTribeIndex > 3)
			return;

		int msgIndex = -1;

		// Each tribe's description messages form a block starting here: 62, 68 or 74.
		switch (currSelectTribeIndex)
		{
			case (int)S00_DATA_CONTAINER.EN_Avatar_Consortium.JUNG768:	msgIndex = 62;	break;
			case (int)S00_DATA_CONTAINER.EN_Avatar_Consortium.SAPA:		msgIndex = 68;	break;
			case (int)S00_DATA_CONTAINER.EN_Avatar_Consortium.MAGYO:	msgIndex = 74;	break;
			default:													break;
		}
		// The first line is colored from tribeColor, so the index must be one of its three
		// entries.
		UtilitySetting.SET_LABEL(TribeDescLabel[0], S03_DATA_OBJECT.Instance.GET_MESSAGE(msgIndex), tribeColor[(int)currSelectTribeIndex]);
		// Label i gets message msgIndex + i; for example, SAPA's third label (i = 2) gets message
		// 70.
		for (int i = 0 ; i < TribeDescLabel.Length ; ++i)
		{
			UtilitySetting.SET_LABEL_FIXCOLOR(TribeDescLabel[i], S03_DATA_OBJECT.Instance.GET_MESSAGE(msgIndex + i));
		}
		// Label 4 then gets message 514 plus the tribe index, in white, so the array needs at
		// least five labels.
		UtilitySetting.SET_LABEL(TribeDescLabel[4], S03_DATA_OBJECT.Instance.GET_MESSAGE(514 + currSelectTribeIndex), Color.white);

	}

	private void setActiveTribeUISpr(int selectTribeIndex)
    {
		if (selectTribeIndex < (int)S00_DATA_CONTAINER.EN_Avatar_Consortium.JUNG768)
			return;

		// Indices past the sprite array are ignored, so the current highlight stays unchanged.
		if (selectTribeIndex >= TribeUISpr.Length)
			return;

		// Shows only the sprite at the selected index and hides every other one.
		for (int i = 0; i < TribeUISpr.Length; ++i)
		{
			if (i == selectTribeIndex)
			{
				setTribeUISpr(i, true);
			}
			else
			{
				setTribeUISpr(i, false);
			}
		}
	}

	private void setTribeUISpr(int index, bool isActive)
    {
		UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, TribeUISpr[index].gameObject);
	}

	private void setColor()
    {
		tribeColor = new Color[3];
		// Indexing by enum value works only while the three tribe values fall within 0 to 2.
		tribeColor[(int)S00_DATA_CONTAINER.EN_Avatar_Consortium.JUNG768] = new Color32(154, 237, 255, 255);
		tribeColor[(int)S00_DATA_CONTAINER.EN_Avatar_Consortium.SAPA]	 = new Color32(211, 148, 255, 255);
		tribeColor[(int)S00_DATA_CONTAINER.EN_Avatar_Consortium.MAGYO]	 = new Color32(239, 0  , 0  , 255);
	}

	private void setActive(bool isActive)
	{
		UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, gameObject);
	}

	private void reset()
    {
		// Must come first, because setTribeDescLabel reads tribeColor.
		setColor();
		setTribeNameLabel((int)S00_DATA_CONTAINER.EN_Avatar_Consortium.JUNG768);
		setTribeDescLabel((int)S00_DATA_CONTAINER.EN_Avatar_Consortium.JUNG768);
		// Hides all three tribe sprites, so none looks selected until SetSelectTribeInfo runs.
		setTribeUISpr((int)S00_DATA_CONTAINER.EN_Avatar_Consortium.JUNG768, false);
		setTribeUISpr((int)S00_DATA_CONTAINER.EN_Avatar_Consortium.SAPA, false);
		setTribeUISpr((int)S00_DATA_CONTAINER.EN_Avatar_Consortium.MAGYO, false);
	}
	#endregion
	//==================================================================================================//

}
