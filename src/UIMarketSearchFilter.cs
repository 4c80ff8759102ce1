/*
 * Holds the market search filter choices (tribe, grade, item class and subclass, level band, sort
 * order), keeps the on-screen check marks and labels in step with them, and sends the search
 * through S02_NETWORK_OBJECT.Instance.T_MARKET_SEARCH. Click handlers pick a value by which digit
 * the clicked GameObject's name contains and store it in a Select field. They then call a private
 * refresher that turns on the check object at the matching index. Init must run first so the
 * item-type popup holds this filter, since label text for crafting classes comes from that popup.
 * Reset, reached through OpenTab, reseeds every field from the current avatar and fires a search
 * at once.
 */
using System;
using UnityEngine;

public class UIMarketSearchFilter : MonoBehaviour
{
	/// <summary>
	/// Check-mark objects for one option group; each refresher turns on only the element whose
	/// index matches the current selection and turns off the rest.
	/// </summary>
	public GameObject[] Obj_TribeCheck;

	public GameObject[] Obj_GradeCheck;

	public GameObject[] Obj_LvCheck;

	public GameObject[] Obj_SortMoneyCheck;

	public GameObject[] Obj_SortCheck;

	public TRIBE_TYPE SelectTribeType = TRIBE_TYPE.JEONGPA;

	public GradeType SelectGradeType;

	public MARKET_CLASS_TYPE SelectClassType = MARKET_CLASS_TYPE.WEAPON;

	/// <summary>
	/// 1-based index into the subclass name list that Set_LabelItemType picks for SelectClassType,
	/// so 1 selects the first entry.
	/// </summary>
	public int SelectSubClassType;

	public LV_TYPE SelectLvType = LV_TYPE.LV_SEONG;

	/// <summary>
	/// 1 or 2; together with SelectSortType it decides SelectSearchSortType in both sort click
	/// handlers.
	/// </summary>
	public int SelectSortMoneyType;

	public int SelectSortType;

	public SEARCH_SORT_TYPE SelectSearchSortType;

	/// <summary>
	/// Written only by Set_SelctLvType from SelectLvType, and read by OnClickSearch as the level
	/// bounds.
	/// </summary>
	public int SelectMinLv;

	public int SelectMaxLv;

	/// <summary>
	/// 1-based second selector shown in the skill, crafting-material and recipe labels;
	/// OnClickSearch sends it only for crafting materials and recipes.
	/// </summary>
	public int SelectSkillWeapon;

	public UILabel Lb_ClassType;

	public UILabel Lb_SubClassType;

	public UIMarketFilterItemType Popup_ItemType;

	public void Init()
	{
		// Hands this filter to the popup before any label refresh asks the popup for subclass
		// names.
		Popup_ItemType.Init(this);
	}

	public void OpenTab()
	{
		// Opening the tab discards earlier choices and triggers a fresh search through Reset.
		Reset();
	}

	public void Reset()
	{
		// The tribe comes from the first mTribe entry of the avatar at CURR_AVATAR_INDEX and is
		// shifted by one into TRIBE_TYPE, so a stored 1 becomes tribe value 2.
		int num = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0];
		SelectTribeType = (TRIBE_TYPE)(num + 1);
		ActivateCheck_Tribe();
		SelectGradeType = GradeType.Bon;
		ActivateCheck_Grade();
		SelectClassType = MARKET_CLASS_TYPE.WEAPON;
		// Tribe, class and subclass must all be set before Set_LabelItemType, because it indexes a
		// tribe-dependent list with SelectSubClassType - 1.
		SelectSubClassType = 1;
		Set_LabelItemType();
		SelectLvType = LV_TYPE.LV_SEONG;
		// This also fills SelectMinLv and SelectMaxLv, which the search below sends, so it has to
		// run before OnClickSearch.
		Set_SelctLvType();
		SelectSortMoneyType = 1;
		SelectSortType = 1;
		SelectSearchSortType = SEARCH_SORT_TYPE.ORDERBY_SILVER;
		SelectSkillWeapon = 1;
		Set_SortType();
		OnClickSearch();
		// The popup is hidden after the search request is made, so a reset always leaves it
		// closed.
		Popup_ItemType.gameObject.SetActive(false);
	}

	public void OnClickSearch()
	{
		// Crafting materials and recipes send SelectSkillWeapon in the fifth argument and the
		// subclass in the sixth. Every other class sends the subclass fifth and 0 sixth. A failed
		// request is only logged.
		if (SelectClassType == MARKET_CLASS_TYPE.MAKE_MATERIAL || SelectClassType == MARKET_CLASS_TYPE.RECIPE)
		{
			if (!S02_NETWORK_OBJECT.Instance.T_MARKET_SEARCH(1, (int)SelectTribeType, (int)SelectGradeType, (int)SelectClassType, SelectSkillWeapon, SelectSubClassType, SelectMinLv, SelectMaxLv))
			{
				Debug.Log("OnClickSearch() 서버 통신 실패");
			}
		}
		else if (!S02_NETWORK_OBJECT.Instance.T_MARKET_SEARCH(1, (int)SelectTribeType, (int)SelectGradeType, (int)SelectClassType, SelectSubClassType, 0, SelectMinLv, SelectMaxLv))
		{
			Debug.Log("OnClickSearch() 서버 통신 실패");
		}
	}

	public void OnClickTribe(GameObject tribeObj)
	{
		// Stays -1 when the name holds none of the digits 2, 3 or 4, and the change below is then
		// skipped. The digits are tested in that order, so a name containing both "2" and "4"
		// selects 2.
		int num = -1;
		if (tribeObj.name.Contains("2"))
		{
			num = 2;
		}
		else if (tribeObj.name.Contains("3"))
		{
			num = 3;
		}
		else if (tribeObj.name.Contains("4"))
		{
			num = 4;
		}
		// Clicking the tribe that is already selected changes nothing.
		if (num > 0 && num <= 5 && (int)SelectTribeType != num)
		{
			SelectTribeType = (TRIBE_TYPE)num;
			ActivateCheck_Tribe();
			// The weapon and skill name lists depend on the tribe, so both 1-based selectors go
			// back to 1 before the label is rebuilt for the new tribe.
			if (SelectClassType == MARKET_CLASS_TYPE.WEAPON || SelectClassType == MARKET_CLASS_TYPE.SKILL)
			{
				SelectSubClassType = 1;
				SelectSkillWeapon = 1;
			}
			Set_LabelItemType();
		}
	}

	private void ActivateCheck_Tribe()
	{
		for (int i = 0; i < Obj_TribeCheck.Length; i++)
		{
			// Tribe value 2 maps to element 0 and value 3 to element 1, so the array is ordered by
			// tribe value starting at 2.
			Obj_TribeCheck[i].SetActive((int)SelectTribeType - 2 == i);
		}
	}

	public void Onclick_Grade(GameObject obj)
	{
		if (obj.name.Contains("1"))
		{
			SelectGradeType = GradeType.Bon;
		}
		else if (obj.name.Contains("2"))
		{
			SelectGradeType = GradeType.Bo;
		}
		else if (obj.name.Contains("3"))
		{
			SelectGradeType = GradeType.Myong;
		}
		else
		{
			// A name with none of the digits 1 to 4 returns without touching the grade or its
			// check marks.
			if (!obj.name.Contains("4"))
			{
				return;
			}
			SelectGradeType = GradeType.Sin;
		}
		ActivateCheck_Grade();
	}

	private void ActivateCheck_Grade()
	{
		for (int i = 0; i < Obj_GradeCheck.Length; i++)
		{
			// Lights the element at the grade's numeric value minus one, so a grade whose value is
			// 1 lights element 0.
			Obj_GradeCheck[i].SetActive(i == (int)(SelectGradeType - 1));
		}
	}

	public void Onclick_ItemTypeSelect()
	{
		Popup_ItemType.OpenPopup();
	}

	/// <summary>
	/// Each class uses its own 1-based range for SelectSubClassType: weapon 1–3, armor 1–4, jewelry
	/// 1–4, consumable 1–9, skill 1–6, material 1–4, stat potion 1–4, etc. 1–9. A value outside its
	/// list's length throws IndexOutOfRangeException. A class matched by none of the branches
	/// leaves both labels as they were.
	/// </summary>
	public void Set_LabelItemType()
	{
		if (SelectClassType == MARKET_CLASS_TYPE.WEAPON)
		{
			Lb_ClassType.text = "무기";
			string[] array = null;
			// Any tribe other than the three listed falls back to the same list as JEONGPA.
			switch (SelectTribeType)
			{
			case TRIBE_TYPE.JEONGPA:
				array = new string[3] { "검", "도", "투옥" };
				break;
			case TRIBE_TYPE.SAPA:
				array = new string[3] { "태도", "쌍극", "비파" };
				break;
			case TRIBE_TYPE.MAGYO:
				array = new string[3] { "박도", "장창", "금강저" };
				break;
			default:
				array = new string[3] { "검", "도", "투옥" };
				break;
			}
			Lb_SubClassType.text = array[SelectSubClassType - 1];
		}
		else if (SelectClassType == MARKET_CLASS_TYPE.ARMOR)
		{
			Lb_ClassType.text = "방어구";
			string[] array2 = new string[4] { "망토", "갑옷", "장갑", "신발" };
			Lb_SubClassType.text = array2[SelectSubClassType - 1];
		}
		else if (SelectClassType == MARKET_CLASS_TYPE.JEWELRY)
		{
			Lb_ClassType.text = "장신구";
			string[] array3 = new string[4] { "목걸이", "반지", "영물", "의상" };
			Lb_SubClassType.text = array3[SelectSubClassType - 1];
		}
		else if (SelectClassType == MARKET_CLASS_TYPE.CONSUMABLE)
		{
			Lb_ClassType.text = "소모품";
			string[] array4 = new string[9] { "체력단", "공력단", "귀환서", "순간이동서", "미끼", "수호부", "천명수호부", "환원술서", "혈맥타통" };
			Lb_SubClassType.text = array4[SelectSubClassType - 1];
		}
		else if (SelectClassType == MARKET_CLASS_TYPE.SKILL)
		{
			Lb_ClassType.text = "무공비급";
			string[] array5 = null;
			switch (SelectTribeType)
			{
			case TRIBE_TYPE.JEONGPA:
				array5 = new string[3] { "검", "도", "투옥" };
				break;
			case TRIBE_TYPE.SAPA:
				array5 = new string[3] { "태도", "쌍극", "비파" };
				break;
			case TRIBE_TYPE.MAGYO:
				array5 = new string[3] { "박도", "장창", "금강저" };
				break;
			default:
				array5 = new string[3] { "검", "도", "투옥" };
				break;
			}
			string[] array6 = new string[6] { "6초식", "7초식", "8초식", "9초식", "10초식", "보조" };
			// Shows the subclass followed by the weapon in parentheses. For example, subclass 2
			// with skill weapon 3 gives the second entry of array6 and then the third entry of
			// array5 in brackets.
			Lb_SubClassType.text = $"{array6[SelectSubClassType - 1]}({array5[SelectSkillWeapon - 1]})";
		}
		else if (SelectClassType == MARKET_CLASS_TYPE.MATERIAL)
		{
			Lb_ClassType.text = "재료";
			string[] array7 = new string[4] { "오철", "현철", "백련정강", "적명옥석" };
			Lb_SubClassType.text = array7[SelectSubClassType - 1];
		}
		else if (SelectClassType == MARKET_CLASS_TYPE.STATPOTION)
		{
			Lb_ClassType.text = "영단";
			string[] array8 = new string[4] { "활력단", "내공단", "민첩단", "근력단" };
			Lb_SubClassType.text = array8[SelectSubClassType - 1];
		}
		else if (SelectClassType == MARKET_CLASS_TYPE.ETC)
		{
			Lb_ClassType.text = "기타";
			string[] array9 = new string[9] { "창천함", "현천함", "의상 상자", "무신함", "현무함", "백호함", "주작함", "백아지함", "백아은함" };
			Lb_SubClassType.text = array9[SelectSubClassType - 1];
		}
		else if (SelectClassType == MARKET_CLASS_TYPE.MAKE_MATERIAL)
		{
			Lb_ClassType.text = "제작재료";
			// The subclass names come from the popup. SelectSkillWeapon picks from a second list
			// of 4 entries here and of 3 for recipes below.
			string[] array10 = Popup_ItemType.Get_MakeMaterialSubClassName();
			string[] array11 = new string[4] { "무기", "방어구", "장신구", "공통" };
			Lb_SubClassType.text = $"{array10[SelectSubClassType - 1]}({array11[SelectSkillWeapon - 1]})";
		}
		else if (SelectClassType == MARKET_CLASS_TYPE.RECIPE)
		{
			Lb_ClassType.text = "도안";
			string[] array12 = Popup_ItemType.Get_RecipeSubClassName();
			string[] array13 = new string[3] { "무기", "방어구", "장신구" };
			Lb_SubClassType.text = $"{array12[SelectSubClassType - 1]}({array13[SelectSkillWeapon - 1]})";
		}
	}

	public void Onclick_Lv(GameObject obj)
	{
		if (obj.name.Contains("1"))
		{
			SelectLvType = LV_TYPE.LV_SEONG;
		}
		else
		{
			SelectLvType = LV_TYPE.LV_GAP;
		}
		Set_SelctLvType();
	}

	private void Set_SelctLvType()
	{
		// The two bands are 1–112 and 113–145. These bounds are what OnClickSearch sends to the
		// server.
		if (SelectLvType == LV_TYPE.LV_SEONG)
		{
			SelectMinLv = 1;
			SelectMaxLv = 112;
		}
		else
		{
			SelectMinLv = 113;
			SelectMaxLv = 145;
		}
		for (int i = 0; i < Obj_LvCheck.Length; i++)
		{
			// Lights the element at the level type's numeric value minus one.
			Obj_LvCheck[i].SetActive(i == (int)(SelectLvType - 1));
		}
	}

	public void Onclick_SortMoney(GameObject obj)
	{
		// The two tests are independent, so a name containing both "1" and "2" ends on 2. A name
		// with neither keeps the previous value.
		if (obj.name.Contains("1"))
		{
			SelectSortMoneyType = 1;
		}
		if (obj.name.Contains("2"))
		{
			SelectSortMoneyType = 2;
		}
		// The money type picks silver (1) or gold (2), and SelectSortType picks ascending (1) or
		// descending (2). For example, money 2 with sort 1 gives ORDERBY_GOLD.
		if (SelectSortMoneyType == 1)
		{
			if (SelectSortType == 1)
			{
				SelectSearchSortType = SEARCH_SORT_TYPE.ORDERBY_SILVER;
			}
			else
			{
				SelectSearchSortType = SEARCH_SORT_TYPE.DESCENDING_SILVER;
			}
		}
		else if (SelectSortType == 1)
		{
			SelectSearchSortType = SEARCH_SORT_TYPE.ORDERBY_GOLD;
		}
		else
		{
			SelectSearchSortType = SEARCH_SORT_TYPE.DESCENDING_GOLD;
		}
		Set_SortType();
	}

	public void Onclick_SortType(GameObject obj)
	{
		if (obj.name.Contains("1"))
		{
			SelectSortType = 1;
		}
		if (obj.name.Contains("2"))
		{
			SelectSortType = 2;
		}
		// Recomputes the same money and order mapping as Onclick_SortMoney, so whichever group is
		// clicked, the combined sort stays consistent.
		if (SelectSortMoneyType == 1)
		{
			if (SelectSortType == 1)
			{
				SelectSearchSortType = SEARCH_SORT_TYPE.ORDERBY_SILVER;
			}
			else
			{
				SelectSearchSortType = SEARCH_SORT_TYPE.DESCENDING_SILVER;
			}
		}
		else if (SelectSortType == 1)
		{
			SelectSearchSortType = SEARCH_SORT_TYPE.ORDERBY_GOLD;
		}
		else
		{
			SelectSearchSortType = SEARCH_SORT_TYPE.DESCENDING_GOLD;
		}
		Set_SortType();
	}

	private void Set_SortType()
	{
		for (int i = 0; i < Obj_SortMoneyCheck.Length; i++)
		{
			// Both check groups are 1-based, so value 1 lights element 0.
			Obj_SortMoneyCheck[i].SetActive(i == SelectSortMoneyType - 1);
		}
		for (int j = 0; j < Obj_SortCheck.Length; j++)
		{
			Obj_SortCheck[j].SetActive(j == SelectSortType - 1);
		}
	}
}
