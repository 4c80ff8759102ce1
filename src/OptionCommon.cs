/*
 * Keeps the player's option settings and stores them as JSON in the app's persistent data folder.
 * Options holds every setting as an int so JsonUtility can write it: on/off settings are 1 or 0,
 * the whisper setting is a free int, and skill and looting choices are indexes, two of them in
 * four-slot arrays. Bool setters write 1 or 0, and bool getters report any nonzero value as on.
 * OptionData loads the file when it is constructed, and when loading gives null it falls back to
 * defaults and writes them. Setter changes reach disk only when SaveOptionSettingData is called.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;

#region [Option]
[Serializable]
public class Options
{
    public int EnableShadow;
    public int EnableEffect;
    public int EnableEnviroment;
    public int BattleHudEffect;
    public int BattleExpEffect;
    public int EnableEffectSound;
    public int EnableBgmSound;
    public int EnablePush;
    public int EnableNightPush;

    public int ReceiveJoinFriendRequest;
    public int ReceiveJoinGuildRequest;
    public int VisibleGuildFlag;
    public int ReceiveJoinPartyRequest;
    public int ReceiveJoinRequestEnable;
    public int ReceiveJoinWisperRequest;
    public int ReceiveJoinTradeRequest;
    public int ReceiveJoinPvpRequest;

    public int OneTargetAttackSkillIndex;
    public int MultiTargetAttackSkillIndex;
    public int[] BuffSkillIndex;
    public int AttackPlaneIdx;
    public int MultiTargetSkillActiveConditionIndex;
    public int[] ItemLootingConditionIndex;

    /// <summary>
    /// The arrays are allocated before defaultSetting runs, because it loops over their lengths and
    /// would throw on null arrays.
    /// </summary>
    public Options()
    {
        BuffSkillIndex = new int[4];
        ItemLootingConditionIndex = new int[4];
        defaultSetting();
    }

    // Set
    public void SetEnableShadow(bool isActive)
    {
        if (isActive) this.EnableShadow = 1;
        else this.EnableShadow = 0;
    }
    public void SetEnableEffect(bool isActive)
    {
        if (isActive) this.EnableEffect = 1;
        else this.EnableEffect = 0;
    }
    public void SetEnableEnviromentEffect(bool quality)
    {
        if (quality) this.EnableEnviroment = 1;
        else this.EnableEnviroment = 0;
    }
    public void SetEnableBattleHudEffect(bool isActive)
    {
        if (isActive) this.BattleHudEffect = 1;
        else this.BattleHudEffect = 0;
    }
    public void SetEnableBattleExpEffect(bool isActive)
    {
        if (isActive) this.BattleExpEffect = 1;
        else this.BattleExpEffect = 0;
    }
    public void SetEnableEffectSound(bool isActive)
    {
        if (isActive) this.EnableEffectSound = 1;
        else this.EnableEffectSound = 0;
    }
    public void SetEnableBgmSound(bool isActive)
    {
        if (isActive) this.EnableBgmSound = 1;
        else this.EnableBgmSound = 0;
    }
    public void SetEnablePush(bool isActive)
    {
        if (isActive) this.EnablePush = 1;
        else this.EnablePush = 0;
    }
    public void SetEnableNightPush(bool isActive)
    {
        if (isActive) this.EnableNightPush = 1;
        else this.EnableNightPush = 0;
    }

    public void SetEnableJoinFriendRequest(bool isActive)
    {
        if (isActive) this.ReceiveJoinFriendRequest = 1;
        else this.ReceiveJoinFriendRequest = 0;
    }
    public void SetEnableJoinGuildRequest(bool isActive)
    {
        if (isActive) this.ReceiveJoinGuildRequest = 1;
        else this.ReceiveJoinGuildRequest = 0;
    }
    public void SetEnableGuildFlagVisible(bool isActive)
    {
        if (isActive) this.VisibleGuildFlag = 1;
        else this.VisibleGuildFlag = 0;
    }
    public void SetEnableJoinPartyRequest(bool isActive)
    {
        if (isActive) this.ReceiveJoinPartyRequest = 1;
        else this.ReceiveJoinPartyRequest = 0;
    }
    public void SetEnableJoinRequest(bool isActive)
    {
        if (isActive) this.ReceiveJoinRequestEnable = 1;
        else this.ReceiveJoinRequestEnable = 0;
    }
    /// <summary>
    /// Stored as given, with no mapping to 0 or 1; the default is 1, and GetEnableWisperRequest
    /// returns the raw value.
    /// </summary>
    public void SetEnableWisperRequest(int activeType)
    {
        this.ReceiveJoinWisperRequest = activeType;
    }
    public void SetEnableTradeRequest(bool isActive)
    {
        if (isActive) this.ReceiveJoinTradeRequest = 1;
        else this.ReceiveJoinTradeRequest = 0;
    }
    public void SetEnablePvpRequest(bool isActive)
    {
        if (isActive) this.ReceiveJoinPvpRequest = 1;
        else this.ReceiveJoinPvpRequest = 0;
    }

    /// <summary>
    /// Any value up to 1 is stored as 0, so 1 and -3 become 0 while 5 stays 5; the multi-target
    /// setter below follows the same rule.
    /// </summary>
    public void SetOneTargetSkillIndex(int skillIndex)
    {
        if (skillIndex <= 1) skillIndex = 0;
        OneTargetAttackSkillIndex = skillIndex;
    }
    public void SetMultiTargetSkillIndex(int skillIndex)
    {
        if (skillIndex <= 1) skillIndex = 0;
        MultiTargetAttackSkillIndex = skillIndex;
    }
    /// <summary>
    /// A null array or an index at or above the length is ignored without notice; with four slots,
    /// index 4 changes nothing.
    /// </summary>
    public void SetBuffSkillIndexs(int index, int skillIndex)
    {
        if (BuffSkillIndex == null) return;
        if (index >= BuffSkillIndex.Length) return;
        BuffSkillIndex[index] = skillIndex;
    }
    public void SetAttackPlaneIdx(int planIndex)
    {
        AttackPlaneIdx = planIndex;
    }
    public void SetMultiTargetSkillActiveConditionIndex(int monsterCntIndex)
    {
        MultiTargetSkillActiveConditionIndex = monsterCntIndex;
    }
    public void SetItemLootingConditionIndex(int index, int conditionIndex)
    {
        if (ItemLootingConditionIndex == null) return;
        if (index >= ItemLootingConditionIndex.Length) return;
        ItemLootingConditionIndex[index] = conditionIndex;
    }

    // Get
    public bool GetEnableShadow()
    {
        if (this.EnableShadow == 0) return false;
        return true;
    }
    public bool GetEnableEffect()
    {
        if (this.EnableEffect == 0) return false;
        return true;
    }
    public bool GetEnableEnviromentEffect()
    {
        if (this.EnableEnviroment == 0) return false;
        return true;
    }
    public bool GetEnableBattleHudEffect()
    {
        if (this.BattleHudEffect == 0) return false;
        return true;
    }
    public bool GetEnableBattleExpEffect()
    {
        if (this.BattleExpEffect == 0) return false;
        return true;
    }
    public bool GetEnableEffectSound()
    {
        if (this.EnableEffectSound == 0) return false;
        return true;
    }
    public bool GetEnableBgmSound()
    {
        if (this.EnableBgmSound == 0) return false;
        return true;
    }
    public bool GetEnablePush()
    {
        if (this.EnablePush == 0) return false;
        return true;
    }
    public bool GetEnableNightPush()
    {
        if (this.EnableNightPush == 0) return false;
        return true;
    }
    public bool GetEnableJoinFriendRequest()
    {
        if (this.ReceiveJoinFriendRequest == 0) return false;
        return true;
    }
    public bool GetEnableJoinGuildRequest()
    {
        if (this.ReceiveJoinGuildRequest == 0) return false;
        return true;
    }
    public bool GetEnableGuildFlagVisible()
    {
        if (this.VisibleGuildFlag == 0) return false;
        return true;
    }
    public bool GetEnableJoinPartyRequest()
    {
        if (this.ReceiveJoinPartyRequest == 0) return false;
        return true;
    }
    public bool GetEnableJoinRequest()
    {
        if (this.ReceiveJoinRequestEnable == 0) return false;
        return true;
    }
    public int GetEnableWisperRequest()
    {
        return this.ReceiveJoinWisperRequest;
    }
    public bool GetEnableTradeRequest()
    {
        if (this.ReceiveJoinTradeRequest == 0) return false;
        return true;
    }
    public bool GetEnablePvpRequest()
    {
        if (this.ReceiveJoinPvpRequest == 0) return false;
        return true;
    }
    public int GetOneTargetSkillIndex()
    {
        return OneTargetAttackSkillIndex;
    }
    public int GetMultiTargetSkillIndex()
    {
        return MultiTargetAttackSkillIndex;
    }
    /// <summary>
    /// Returns -1 for a null array or an index at or above the length, which sets it apart from the
    /// 0 stored by default.
    /// </summary>
    public int GetBuffSkillIndexs(int index)
    {
        if (BuffSkillIndex == null) return -1;
        if (index >= BuffSkillIndex.Length) return -1;
        return BuffSkillIndex[index];
    }
    public int GetAttackPlaneIdx()
    {
        return AttackPlaneIdx;
    }
    public int GetMultiTargetSkillActiveConditionIndex()
    {
        return MultiTargetSkillActiveConditionIndex;
    }
    public int GetItemLootingCondition(int index)
    {
        if (ItemLootingConditionIndex == null) return -1;
        if (index >= ItemLootingConditionIndex.Length) return -1;
        return ItemLootingConditionIndex[index];
    }

    /// <summary>
    /// Push and night push start off, every other flag starts on, and every index and array slot
    /// starts at 0.
    /// </summary>
    private void defaultSetting()
    {
        this.EnableShadow = 1;
        this.EnableEffect = 1;
        this.EnableEnviroment = 1;
        this.BattleHudEffect = 1;
        this.BattleExpEffect = 1;
        this.EnableEffectSound = 1;
        this.EnableBgmSound = 1;
        this.EnablePush = 0;
        this.EnableNightPush = 0;

        this.ReceiveJoinFriendRequest = 1;
        this.ReceiveJoinGuildRequest = 1;
        this.VisibleGuildFlag = 1;
        this.ReceiveJoinPartyRequest = 1;
        this.ReceiveJoinRequestEnable = 1;
        this.ReceiveJoinWisperRequest = 1;
        this.ReceiveJoinTradeRequest = 1;
        this.ReceiveJoinPvpRequest = 1;

        this.OneTargetAttackSkillIndex = 0;
        this.MultiTargetAttackSkillIndex = 0;
        for (int i = 0; i < BuffSkillIndex.Length; i++)
        {
            BuffSkillIndex[i] = 0;
        }
        AttackPlaneIdx = 0;
        MultiTargetSkillActiveConditionIndex = 0;
        for (int i = 0; i < ItemLootingConditionIndex.Length; i++)
        {
            ItemLootingConditionIndex[i] = 0;
        }
    }
}
#endregion
#region [OptionData]
/// <summary>
/// Owns the Options object and its file; the constructor sets Instance to itself first, so Instance
/// always names the most recently constructed OptionData.
/// </summary>
public class OptionData
{
    public Options OptionSetting { get; private set; }
    public static OptionData Instance;

    private string filePath;
    private string fileName;
    private string fileFullPath;

    /// <summary>
    /// The same builder is reused, so fileFullPath is filePath plus the file name, giving
    /// persistentDataPath + "/Data/OptionSetting.json"; the folder is created before loading so
    /// that a later save has somewhere to write.
    /// </summary>
    public OptionData()
    {
        Instance = this;

        StringBuilder sb = new StringBuilder();
        sb.Append(Application.persistentDataPath);
        sb.Append("/Data/");
        filePath = sb.ToString();

        fileName = "OptionSetting.json";
        fileFullPath = sb.Append(fileName).ToString();

        if (!Directory.Exists(filePath))
        {
            Directory.CreateDirectory(filePath);
        }

        OptionSetting = LoadOptionSettingData();

        // A null result leads to fresh defaults, which are written to disk at once.
        if (OptionSetting == null)
        {
            OptionSetting = new Options();
            SaveOptionSettingData();
        }
    }

    public void SaveOptionSettingData()
    {
        // Writes the whole current OptionSetting; a change made through the setters is kept only
        // once this runs.
        writeOptionData(JsonUtility.ToJson(OptionSetting));
    }
    /// <summary>
    /// Reads the file text, which is empty when the file is missing or cannot be read, and parses
    /// it; a parse exception is logged and turned into null.
    /// </summary>
    public Options LoadOptionSettingData()
    {
        string jsonText = string.Empty;
        jsonText = readOptionData(fileFullPath);

        try
        {
            return JsonUtility.FromJson<Options>(jsonText);
        }
        catch (Exception ex)
        {
            Debug.LogError(String.Format("ParseJsonFile error : {0} fileName {1} ", ex.Message, fileName));
            return null;
        }
    }

    private void writeOptionData(string text)
    {
        try
        {           
            // The text is written to a temporary file first, so a failed write leaves the old
            // file in place; the error is only logged.
            string tempFullPath = fileFullPath + ".tmp";
            using (StreamWriter writeColumn = new StreamWriter(tempFullPath))
            {
                writeColumn.WriteLine(text);
            }
            // File.Move does not overwrite an existing target, so the old file is deleted first.
            if (File.Exists(fileFullPath))
            {
                File.Delete(fileFullPath);
            }
            File.Move(tempFullPath, fileFullPath);
        }
        catch (Exception ex)
        {
            Debug.LogError(String.Format("SaveJsonFile error : {0} fileName {1} ", ex.Message, fileName.ToString()));
        }
    }

    /// <summary>
    /// The parameter fileName hides the field of the same name, so here it holds the full path, and
    /// the error log shows that path; a missing file and a read error both give an empty string.
    /// </summary>
    private string readOptionData(string fileName)
    {
        try
        {
            if (!File.Exists(fileName))
            {
                return string.Empty;
            }
            using (StreamReader readColumn = new StreamReader(fileName))
            {
                return readColumn.ReadToEnd();
            }
        }
        catch (Exception ex)
        {
            Debug.LogError(String.Format("READJsonFile error : {0} fileName {1} ", ex.Message, fileName));
        }
        return string.Empty;
    }
}
#endregion
