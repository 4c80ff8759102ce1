/*
 * Controls a raid boss status bar showing boss level and name, an HP progress bar and a
 * remaining-time label. Initialize and Reset both blank the labels and hide the HP and timer
 * objects. SetActiveBossHpBar reads life values from an EnemyActor on the given object and level
 * and name from S03_DATA_OBJECT, and each UI field is null-checked before use.
 */
using UnityEngine;

public class UIRaidBossStausBar : MonoBehaviour
{
    #region Declare - Variants

    public UILabel _bossNameLabel;
    public UILabel _timerLabel;
    public UIProgressBar _raidBossHpBar;

    public GameObject _bossHpObj;
    public GameObject _raidTimerObj;

    #endregion

    #region Declare - public functions

    public void Initialize()
    {
        initialize();
    }

    public void Reset()
    {
        reset();
    }

    public void SetActiveBossHpBar(bool isActive, GameObject enemyObj, int hitDmg)
    {
        if (null != enemyObj)
        {
            EnemyActor enemyActor = enemyObj.GetComponent<EnemyActor>();
            if (null != enemyActor)
            {
                // Index 1 is used as current life and index 0 as maximum: with life {1000, 300}, a
                // hit of 400 shows an empty bar, while a hit of 100 shows 300/1000 = 0.3, the
                // value before the hit.
                if((enemyActor.MonsterInfo.mLifeInfo[1] - hitDmg) <= 0)
                {
                    setBossHp(0, enemyActor.MonsterInfo.mLifeInfo[0]);
                }
                else
                {
                    setBossHp(enemyActor.MonsterInfo.mLifeInfo[1], enemyActor.MonsterInfo.mLifeInfo[0]);
                }

                setBossNameLabel(S03_DATA_OBJECT.Instance.GetMonsterLevel(enemyActor.MonsterInfo.mIndex), S03_DATA_OBJECT.Instance.GetMonsterName(enemyActor.MonsterInfo.mIndex));
            }
        }

        // Visibility is set even when enemyObj is null or has no EnemyActor, leaving the previous
        // values shown.
        setActivateBossHpObj(isActive);
    }

    public void SetActiveRaidRemainTimer(bool isActive, int remainTime)
    {
        setRaidTimerLabel(remainTime);

        setActivateRaidTimerObj(isActive);
    }

    public bool IsActiveRaidBossHpBar()
    {
        if(null != _bossHpObj)
        {
            return _bossHpObj.activeSelf;
        }

        return false;
    }

    #endregion

    #region Declare - inner functions

    void initialize()
    {
        reset();
    }

    void setBossNameLabel(int lv, string name)
    {
        if(null != _bossNameLabel)
        {
            _bossNameLabel.text = string.Format("Lv{0}. {1}", lv, name);
        }
    }

    void setRaidTimerLabel(int t)
    {
        // Zero clears the label instead of showing 00:00.
        if(t == 0)
        {
            if (null != _timerLabel)
            {
                _timerLabel.text = string.Empty;
            }

            return;
        }

        // Whole hours are dropped: 3725 seconds leaves 125, shown as 02:05.
        int minute = (t % 3600) / 60;
        int second = (t % 3600) % 60;

        if (null != _timerLabel)
        {
            _timerLabel.text = string.Format(string.Format("{0:D2}", minute) + ":" + string.Format("{0:D2}", second));
        }
    }

    void setBossHp(int currHP, int maxHP)
    {
        if(null != _raidBossHpBar)
        {
            // Converts to float so the ratio is fractional rather than integer division.
            _raidBossHpBar.value = (currHP * 1.0f) / (maxHP * 1.0f);
        }
    }

    void reset()
    {
        setBossNameLabel(1, string.Empty);

        setRaidTimerLabel(0);

        setActivateBossHpObj(false);

        setActivateRaidTimerObj(false);
    }

    void setActivateBossHpObj(bool isActive)
    {
        if(null != _bossHpObj)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, _bossHpObj);
        }
    }

    void setActivateRaidTimerObj(bool isActive)
    {
        if(null != _raidTimerObj)
        {
            UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, _raidTimerObj);
        }
    }


    void setActivate(bool isActive)
    {
        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, this.gameObject);
    }

    #endregion
}
