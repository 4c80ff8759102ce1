/*
 * Static store for the current player's account and character name, money, level stats, and item,
 * skill and quest data. Setting GameMoney or CashMoney stores the value and passes the same value
 * to UIManager, so UIManager.Instance must exist whenever either is set. Setting CharLevelData
 * copies the listed fields one by one into the stored value and sends life and mana to UIManager.
 */
using UnityEngine;

public static class UserData
{
    private static string _accountName;
    private static string _charName;

    private static int _gameMoney;
    private static int _cashMoney;

    private static LEVEL_DATA _charLevelData;

    private static ITEM_DATA _itemData;
    private static SKILL_DATA _skillData;
    private static QUEST_DATA _questData;

    public static string AccountName
    {
        get { return _accountName; }
        set { _accountName = value; }
    }

    public static string CharName
    {
        get { return _charName; }
        set { _charName = value; }
    }

    public static int GameMoney
    {
        get { return _gameMoney; }
        // The assignment expression yields the new value, so the field is updated before the UI
        // call receives it.
        set { UIManager.Instance.SetGameMoney(_gameMoney = value); }
    }

    public static int CashMoney
    {
        get { return _cashMoney; }
        set { UIManager.Instance.SetCashMoney(_cashMoney = value); }
    }

    public static LEVEL_DATA CharLevelData
    {
        get { return _charLevelData; }
        set
        {
            // Only the fields assigned here are copied from value; the stored object is updated
            // field by field, not replaced.
            _charLevelData.mIndex = value.mIndex;

            UIManager.Instance.SetHP(_charLevelData.mLife = value.mLife);
            UIManager.Instance.SetMP(_charLevelData.mMana = value.mMana);

            _charLevelData.mAttackPower = value.mAttackPower;
            _charLevelData.mDefensePower = value.mDefensePower;
            _charLevelData.mAttackSuccess = value.mAttackSuccess;
            _charLevelData.mAttackBlock = value.mAttackBlock;
            _charLevelData.mElementAttackPower = value.mElementAttackPower;
            _charLevelData.mElementDefensePower = value.mElementDefensePower;

            _charLevelData.mLevelUpExperience = value.mLevelUpExperience;
            _charLevelData.mLevelUpSkillPoint = value.mLevelUpSkillPoint;
        }
    }

    public static ITEM_DATA ItemData
    {
        get { return _itemData; }
        set { _itemData = value; }
    }

    public static SKILL_DATA SkillData
    {
        get { return _skillData; }
        set { _skillData = value; }
    }

    public static QUEST_DATA QuestData
    {
        get { return _questData; }
        set { _questData = value; }
    }
}
