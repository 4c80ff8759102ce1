/*
 * Routes the game's action buttons to handlers through one shared list of EventDelegate entries.
 * Every RESERVE_ method appends to that same list, so registration does not separate handlers by
 * action. Each ACT_ method hands the whole list, plus an action name such as LJUMP, to
 * EventDelegate.ExecuteOneShot. ACT_SKILL instead calls each entry's cached int callback with the
 * skill index. Each new instance replaces Instance, so the one built last is the one other code
 * reaches.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class InputManager
{
	/// <summary>
	/// Stays null until an instance is constructed, then points to the most recently constructed
	/// one.
	/// </summary>
	public static InputManager Instance;//Not singleton

  #region AUTO_SKILL
  public bool IsPressAuto = false;

	#endregion
	#region Skill_Key_Setting

	/// <summary>
	/// Holds the handlers for all actions and skills together, in registration order; ACT_SKILL
	/// visits them in that order.
	/// </summary>
	List<EventDelegate> OnACT = new List<EventDelegate>();

	#endregion

	// Constructor: (정적 생성자가 아님을 주의)
	public InputManager()
	{
    // Overwrites Instance on every construction, so an earlier instance is no longer reachable
    // through it.
    Instance = this;
	}

	/// <summary>
	/// Only entries whose mCachedIntCallback is set receive the index, and each such entry does.
	/// For example, skill 3 calls every one of them with 3.
	/// </summary>
	public void ACT_SKILL(int skillIndex)
	{
    if (OnACT != null)
    {

      for (int i = 0; i < OnACT.Count; i++)
      {
        if (OnACT[i].mCachedIntCallback != null)
        {
          OnACT[i].mCachedIntCallback(skillIndex);
        }
      }
    }
  }

	public void ACT_NORMAL_ATK()
	{
    if (OnACT != null)
		{
			// The name string is all that tells the actions apart, because every handler sits in
			// the same OnACT list.
			EventDelegate.ExecuteOneShot(OnACT, "NORMAL");
		}
	}

	public void ACT_LJUMP()
	{
    if (OnACT != null)
    {
      EventDelegate.ExecuteOneShot(OnACT, "LJUMP");
    }
	}

  public void ACT_SJUMP()
  {
    if (OnACT != null)
    {
      EventDelegate.ExecuteOneShot(OnACT, "SJUMP");
    }
  }

  public void ACT_PICKUP()
  {
    if (OnACT != null)
    {
      EventDelegate.ExecuteOneShot(OnACT, "PICKUP");
    }
  }

  public void ACT_GREET()
  {
    if (OnACT != null)
    {
      EventDelegate.ExecuteOneShot(OnACT, "GREET");
    }
  }

  public void ACT_CHARGE_SIGN()
  {
    if (OnACT != null)
    {
      EventDelegate.ExecuteOneShot(OnACT, "CHARGESIGN");
    }
  }

  public void ACT_CHEER()
  {
    if (OnACT != null)
    {
      EventDelegate.ExecuteOneShot(OnACT, "CHEER");
    }
  }

  public void ACT_SITDOWN()
  {
    if (OnACT != null)
    {
      EventDelegate.ExecuteOneShot(OnACT, "SITDOWN");
    }
  }

  public void ACT_GETUP()
  {
  }

  public void ACT_DRINK()
  {
    if (OnACT != null)
    {
      EventDelegate.ExecuteOneShot(OnACT, "DRINK");
    }
  }

  public void ACT_AUTOCOMBAT()
  {
    if (OnACT != null)
    {
      EventDelegate.ExecuteOneShot(OnACT, "AUTOCOMBAT");
    }
  }

  public void ACT_BUFFSKILL()
  {
    if (OnACT != null)
    {
      EventDelegate.ExecuteOneShot(OnACT, "BUFFSKILL");
    }
  }

  public void ACT_HIGH_BUFFSKILL()
  {
    if (OnACT != null)
    {
      EventDelegate.ExecuteOneShot(OnACT, "HIGH_BUFFSKILL");
    }
  }

  public void ACT_CHARGINGSKILL()
  {
    if (OnACT != null)
    {
      EventDelegate.ExecuteOneShot(OnACT, "CHARGINGSKILL");
    }
  }

	#region AddDelegate

	/// <summary>
	/// Skill handlers take the skill index as an int, unlike the parameterless callbacks of the
	/// other RESERVE_ methods, but they go into the same list.
	/// </summary>
	public void RESERVE_SKILL_SLOT(Action<int> onSKill_ACT)
	{
    EventDelegate.Add(OnACT, onSKill_ACT);
  }

  /// <summary>
  /// This and every RESERVE_ method after it only append the delegate to OnACT, whatever action its
  /// name mentions.
  /// </summary>
  public void RESERVE_NORMAL_ATK(EventDelegate.Callback del)
	{
		EventDelegate.Add(OnACT, del);
  }

  public void RESERVE_LJUMP(EventDelegate.Callback del)
  {
    EventDelegate.Add(OnACT, del);
  }

  public void RESERVE_SJUMP(EventDelegate.Callback del)
  {
    EventDelegate.Add(OnACT, del);
  }

  public void RESERVE_PICKUP(EventDelegate.Callback del)
  {
    EventDelegate.Add(OnACT, del);
  }
  public void RESERVE_AIRJUMP(EventDelegate.Callback del)
  {
    EventDelegate.Add(OnACT, del);
  }

  public void RESERVE_GREET(EventDelegate.Callback del)
  {
    EventDelegate.Add(OnACT, del);
  }

  public void RESERVE_CHARGESIGN(EventDelegate.Callback del)
  {
    EventDelegate.Add(OnACT, del);
  }

  public void RESERVE_CHEER(EventDelegate.Callback del)
  {
    EventDelegate.Add(OnACT, del);
  }

  public void RESERVE_SITDOWN(EventDelegate.Callback del)
  {
    EventDelegate.Add(OnACT, del);
  }

  public void RESERVE_DRINK(EventDelegate.Callback del)
  {
    EventDelegate.Add(OnACT, del);
  }

  public void RESERVE_AUTOCOMBAT(EventDelegate.Callback del)
  {
    EventDelegate.Add(OnACT, del);
  }
  public void RESERVE_BUFFSKILL(EventDelegate.Callback del)
  {
    EventDelegate.Add(OnACT, del);
  }
  public void RESERVE_HIGH_BUFFSKILL(EventDelegate.Callback del)
  {
    EventDelegate.Add(OnACT, del);
  }

  public void RESERVE_CHARGINGSKILL(EventDelegate.Callback del)
  {
    EventDelegate.Add(OnACT, del);
  }
  #endregion
}
