/*
 * Drives the market search filter's item-type popup: a row of class buttons, a subclass list and,
 * for skill, craft-material and recipe classes, an extra second-type row. All selection state
 * lives on the owning UIMarketSearchFilter. Each click handler writes the chosen 1-based index
 * there, rebuilds the visible labels for that class, moves the check marks and asks the owner to
 * refresh its item-type label. Init must run first, because every method reads ownerFilter.
 */
using UnityEngine;

public class UIMarketFilterItemType : MonoBehaviour
{
	/// <summary>
	/// Holds the selection state (class, subclass, second type, tribe) that every method reads and
	/// the click handlers write; it is null until Init runs.
	/// </summary>
	private UIMarketSearchFilter ownerFilter;
	public UIGrid Grid_SubClass;
	public UIGrid Grid_SecondType;

	/// <summary>
	/// Parallel to Obj_SubClass: label i belongs to slot i, so this array must be at least as long
	/// as Obj_SubClass.
	/// </summary>
	public UILabel[] ArrLb_Subclass;
	public UILabel[] ArrLbSecondType;
	public GameObject[] Obj_ClassCheck;
	public GameObject[] Obj_SubClass;
	public GameObject[] Obj_SubClassCheck;
	public GameObject[] Obj_SkillWeaponCheck;
	public GameObject[] ArrObjSecondTypeItem;
	public GameObject ObjSecondType;

	public void Init(UIMarketSearchFilter owner)
	{
		ownerFilter = owner;
	}

	/// <summary>
	/// Rebuilds the labels from the owner's current selection before placing the check marks, so
	/// reopening the popup shows the last choice again.
	/// </summary>
	public void OpenPopup()
	{
		this.gameObject.SetActive(true);
		Set_SubClassType();
		ownerFilter.Set_LabelItemType();
		ActivateCheck_Class();
		ActivateCheck_SubClass();
		Grid_SubClass.Reposition();
		ActivateCheck_SkillWeapon();
	}

	/// <summary>
	/// Maps the button name to a 1-based class index. The checks run in order and a later match
	/// overwrites an earlier one, so a name holding "10" ends at 10 even though it also contains
	/// "1". A name with no digit leaves the index at -1.
	/// </summary>
	public void Onclick_ClassType(GameObject obj)
	{
		int nIndex = -1;
		if (obj.name.Contains("1"))
			nIndex = 1;
		if (obj.name.Contains("2"))
			nIndex = 2;
		if (obj.name.Contains("3"))
			nIndex = 3;
		if (obj.name.Contains("4"))
			nIndex = 4;
		if (obj.name.Contains("5"))
			nIndex = 5;
		if (obj.name.Contains("6"))
			nIndex = 6;
		if (obj.name.Contains("7"))
			nIndex = 7;
		if (obj.name.Contains("8"))
			nIndex = 8;
		if (obj.name.Contains("9"))
			nIndex = 9;
		if (obj.name.Contains("10"))
			nIndex = 10;

		// Clicking the class that is already selected changes nothing.
		if ((int)ownerFilter.SelectClassType == nIndex)
			return;

		// A new class resets subclass and second type to their first entries, because the old
		// indices refer to the previous class's lists.
		ownerFilter.SelectClassType = (MARKET_CLASS_TYPE)nIndex;
		ownerFilter.SelectSubClassType = 1;
		ownerFilter.SelectSkillWeapon = 1;

		Set_SubClassType();
		ownerFilter.Set_LabelItemType();
		ActivateCheck_Class();
		ActivateCheck_SubClass();
		Grid_SubClass.Reposition();
		ActivateCheck_SkillWeapon();
	}

	/// <summary>
	/// Chooses the subclass list for the current class and fills the slots; a class outside these
	/// ten cases leaves the previous labels in place. The second-type row is shown only for SKILL,
	/// MAKE_MATERIAL and RECIPE.
	/// </summary>
	private void Set_SubClassType()
	{
		switch (ownerFilter.SelectClassType)
		{
			case MARKET_CLASS_TYPE.WEAPON: WeaponSubClass(); break;
			case MARKET_CLASS_TYPE.ARMOR: ArmorSubClass(); break;
			case MARKET_CLASS_TYPE.JEWELRY: JewelSubClass(); break;
			case MARKET_CLASS_TYPE.CONSUMABLE: ConsumeSubClass(); break;
			case MARKET_CLASS_TYPE.SKILL: SkillSubClass(); break;
			case MARKET_CLASS_TYPE.MATERIAL: MaterialSubClass(); break;
			case MARKET_CLASS_TYPE.STATPOTION: StatSubClass(); break;
			case MARKET_CLASS_TYPE.ETC: ETCSubClass(); break;
			case MARKET_CLASS_TYPE.MAKE_MATERIAL: MakeMaterialSubClass(); break;
			case MARKET_CLASS_TYPE.RECIPE: RecipeSubClass(); break;
		}
		ObjSecondType.SetActive(ownerFilter.SelectClassType == MARKET_CLASS_TYPE.SKILL || ownerFilter.SelectClassType == MARKET_CLASS_TYPE.MAKE_MATERIAL || ownerFilter.SelectClassType == MARKET_CLASS_TYPE.RECIPE);
		ownerFilter.Set_LabelItemType();
		ActivateCheck_Class();
		ActivateCheck_SubClass();
	}

	private void WeaponSubClass()
	{
		string[] strSubClass = Get_WeaponName();
		Set_LabelSubType(strSubClass);
	}
	private void ArmorSubClass()
	{
		string[] strSubClass = new string[] { "망토", "갑옷", "장갑", "신발" };
		Set_LabelSubType(strSubClass);
	}
	private void JewelSubClass()
	{
		string[] strSubClass = new string[] { "목걸이", "반지", "영물", "의상 " };
		Set_LabelSubType(strSubClass);
	}
	private void ConsumeSubClass()
	{
		string[] strSubClass = new string[] { "체력단", "공력단", "귀환서", "순간이동서", "미끼", "수호부", "천명수호부", "환원술서", "혈맥타통" };
		Set_LabelSubType(strSubClass);
	}
	/// <summary>
	/// Skill items are split again by weapon, so the second row lists the three weapon names of the
	/// selected tribe.
	/// </summary>
	private void SkillSubClass()
	{
		string[] strSubClass = new string[] { "6초식", "7초식", "8초식", "9초식", "10초식", "보조" };
		Set_LabelSubType(strSubClass);

		string[] strWeaponType = Get_WeaponName();
		Set_SecondType(strWeaponType);
	}
	private void MaterialSubClass()
	{
		string[] strSubClass = new string[] { "오철", "현철", "백련정강", "적명옥석" };
		Set_LabelSubType(strSubClass);
	}
	private void StatSubClass()
	{
		string[] strSubClass = new string[] { "활력단", "내공단", "민첩단", "근력단" };
		Set_LabelSubType(strSubClass);
	}
	private void ETCSubClass()
	{
		string[] strSubClass = new string[] { "창천함", "현천함", "의상 상자", "무신함", "현무함", "백호함", "주작함", "백아지함", "백아은함" };
		Set_LabelSubType(strSubClass);
	}
	/// <summary>
	/// Craft-material subclass names depend on the second-type choice, which selects the list that
	/// Get_MakeMaterialSubClassName returns.
	/// </summary>
	private void MakeMaterialSubClass()
	{
		string[] strSecond = new string[] { "무기", "방어구", "장신구", "공통" };
		string[] strSub = Get_MakeMaterialSubClassName();
		Set_LabelSubType(strSub);
		Set_SecondType(strSecond);
	}
	private void RecipeSubClass()
	{
		string[] strSecond = new string[] { "무기", "방어구", "장신구" };
		Set_SecondType(strSecond);

		string[] strSub = Get_RecipeSubClassName();
		Set_LabelSubType(strSub);
	}
	/// <summary>
	/// Sets the 1-based subclass index from the digit in the button name; later checks overwrite
	/// earlier ones, and a name with no digit 1–9 keeps the previous value.
	/// </summary>
	public void Onclick_SubClassType(GameObject obj)
	{
		if (obj.name.Contains("1"))
			ownerFilter.SelectSubClassType = 1;
		if (obj.name.Contains("2"))
			ownerFilter.SelectSubClassType = 2;
		if (obj.name.Contains("3"))
			ownerFilter.SelectSubClassType = 3;
		if (obj.name.Contains("4"))
			ownerFilter.SelectSubClassType = 4;
		if (obj.name.Contains("5"))
			ownerFilter.SelectSubClassType = 5;
		if (obj.name.Contains("6"))
			ownerFilter.SelectSubClassType = 6;
		if (obj.name.Contains("7"))
			ownerFilter.SelectSubClassType = 7;
		if (obj.name.Contains("8"))
			ownerFilter.SelectSubClassType = 8;
		if (obj.name.Contains("9"))
			ownerFilter.SelectSubClassType = 9;

		ActivateCheck_SubClass();
		ownerFilter.Set_LabelItemType();
	}

	/// <summary>
	/// Changing the second type resets the subclass to 1. For craft materials and recipes it also
	/// reloads the subclass labels, because those lists are keyed by SelectSkillWeapon. Skill
	/// subclass names don't depend on it, so their labels stay.
	/// </summary>
	public void Onclick_SkillWeapon(GameObject obj)
	{
		if (obj.name.Contains("1"))
			ownerFilter.SelectSkillWeapon = 1;
		if (obj.name.Contains("2"))
			ownerFilter.SelectSkillWeapon = 2;
		if (obj.name.Contains("3"))
			ownerFilter.SelectSkillWeapon = 3;
		if (obj.name.Contains("4"))
			ownerFilter.SelectSkillWeapon = 4;

		ownerFilter.SelectSubClassType = 1;
		ActivateCheck_SkillWeapon();
		ActivateCheck_SubClass();
		ownerFilter.Set_LabelItemType();

		if(ownerFilter.SelectClassType == MARKET_CLASS_TYPE.MAKE_MATERIAL)
		{
			string[] strSub = Get_MakeMaterialSubClassName();
			Set_LabelSubType(strSub);
		}
		else if(ownerFilter.SelectClassType == MARKET_CLASS_TYPE.RECIPE)
		{
			string[] strSub = Get_RecipeSubClassName();
			Set_LabelSubType(strSub);
		}
	}
	/// <summary>
	/// Only hides the popup; each click has already stored its choice on ownerFilter.
	/// </summary>
	public void Onclick_Select()
	{
		this.gameObject.SetActive(false);
	}

	/// <summary>
	/// Class values are 1-based while the check array is 0-based: class 3 lights Obj_ClassCheck[2]
	/// and clears all the others.
	/// </summary>
	private void ActivateCheck_Class()
	{
		for (int i = 0; i < Obj_ClassCheck.Length; ++i)
			Obj_ClassCheck[i].SetActive(i == (int)ownerFilter.SelectClassType - 1);
	}
	private void ActivateCheck_SubClass()
	{
		for (int i = 0; i < Obj_SubClassCheck.Length; ++i)
			Obj_SubClassCheck[i].SetActive(i == ownerFilter.SelectSubClassType - 1);
	}
	private void ActivateCheck_SkillWeapon()
	{
		for(int i = 0; i < Obj_SkillWeaponCheck.Length; ++i)
			Obj_SkillWeaponCheck[i].SetActive(i == ownerFilter.SelectSkillWeapon - 1);
	}
	/// <summary>
	/// Fills the second-type slots from the front and hides the unused ones; ArrObjSecondTypeItem
	/// must be at least as long as ArrLbSecondType, and names beyond the slot count are dropped.
	/// </summary>
	private void Set_SecondType(string[] name)
	{
		for(int i = 0; i < ArrLbSecondType.Length; ++i)
		{
			if(i < name.Length)
			{
				ArrLbSecondType[i].text = name[i];
				ArrObjSecondTypeItem[i].SetActive(true);
			}
			else
				ArrObjSecondTypeItem[i].SetActive(false);
		}
		Grid_SecondType.Reposition();
	}
	/// <summary>
	/// Returns the tribe's three weapon names; any tribe other than the three listed gets the
	/// JEONGPA list.
	/// </summary>
	public string[] Get_WeaponName()
	{
		switch(ownerFilter.SelectTribeType)
		{
			case TRIBE_TYPE.JEONGPA: return new string[] { "검", "도", "투옥" };
			case TRIBE_TYPE.SAPA: return new string[] { "태도", "쌍극", "비파" };
			case TRIBE_TYPE.MAGYO: return new string[] { "박도", "장창", "금강저" };
		}
		return new string[] { "검", "도", "투옥" };
	}
	/// <summary>
	/// Keyed by SelectSkillWeapon 1–4, and any other value falls back to the list for 1. Value 4
	/// has only three names, so one subclass slot is hidden.
	/// </summary>
	public string[] Get_MakeMaterialSubClassName()
	{
		switch(ownerFilter.SelectSkillWeapon)
		{
			case 1: return new string[] { "용의 결정체", "천신멸겁의 혈정", "오철 주괴", "쇠모루" };
			case 2: return new string[] { "비단자개", "붉은 비단", "질긴 가죽", "현철판" };
			case 3: return new string[] { "소목의 혼령", "세공된 옥석", "금줄", "가락지" };
			case 4: return new string[] { "오철", "현철", "용옥" };
		}
		return new string[] { "용의 결정체", "천신멸겁의 혈정", "오철 주괴", "쇠모루" };
	}
	/// <summary>
	/// Case 1 depends on the tribe: JEONGPA and SAPA get their own lists, and MAGYO or any other
	/// tribe gets the last one. Value 3 has only two names, and values other than 1–3 fall back to
	/// the list for 2.
	/// </summary>
	public string[] Get_RecipeSubClassName()
	{
		switch(ownerFilter.SelectSkillWeapon)
		{
			case 1:
				if (ownerFilter.SelectTribeType == TRIBE_TYPE.JEONGPA)
					return new string[] { "검의 서", "도의 서", "투옥의 서" };
				else if (ownerFilter.SelectTribeType == TRIBE_TYPE.SAPA)
					return new string[] { "쌍극의 서", "태도의 서", "비파의 서" };
				return new string[] { "박도의 서", "장창의 서 ", "금강저의 서" };
			case 2: return new string[] { "갑옷의 서", "장갑의 서", "신발의 서" };
			case 3: return new string[] { "목걸이의 서", "반지의 서" };
		}
		return new string[] { "갑옷의 서", "장갑의 서", "신발의 서" };
	}

	/// <summary>
	/// Shows one slot per name and hides the rest; for example, the four armor names with nine
	/// slots fill slots 0–3 and hide slots 4–8.
	/// </summary>
	private void Set_LabelSubType(string[] subtype)
	{
		for (int i = 0; i < Obj_SubClass.Length; ++i)
		{
			if (i < subtype.Length)
			{
				Obj_SubClass[i].SetActive(true);
				ArrLb_Subclass[i].text = subtype[i];
			}
			else
				Obj_SubClass[i].SetActive(false);
		}
		// Repositioning packs the active items together so the hidden slots leave no gaps.
		Grid_SubClass.Reposition();
	}

	
}
