/*
 * Four idle handlers run the same sequence. Each acts only when ClientIndex is 0 and stops early
 * if ChangeSwimIDLEState or INPUT_FOR_STOP returns true. Otherwise it runs PROCESS_FOR_IDLE and,
 * once TimeForMotion passes a threshold, passes a weapon-based index with the mG_ACTION_INFO
 * front, two coordinate triples and speed to T_G_ACTION_INFO_1. A_002 uses threshold 10 and base
 * 10, while A_003, A_004 and A_005 share identical bodies with threshold 30 and base 13.
 */
using UnityEngine;

public partial class PlayerActor : MonoBehaviour
{
	private void A_002()
	{
		if (this.ClientIndex != 0)
		{
			return;
		}
		// The order matters: PROCESS_FOR_IDLE and the timed call run only when both this check and
		// INPUT_FOR_STOP return false.
		if (this.ChangeSwimIDLEState())
		{
			return;
		}
		if (this.INPUT_FOR_STOP())
		{
			return;
		}
		this.PROCESS_FOR_IDLE();
		// The index is 10 plus mWeapon minus 1, so mWeapon 1 gives 10 and mWeapon 3 gives 12; the
		// last four arguments are fixed at 0.
		if (this.TimeForMotion > 10f && !S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(10 + (this.AvatarInfo.mWeapon - 1), this.AvatarInfo.mG_ACTION_INFO.mFront, this.AvatarInfo.mG_ACTION_INFO.mCoord_1[0], this.AvatarInfo.mG_ACTION_INFO.mCoord_1[1], this.AvatarInfo.mG_ACTION_INFO.mCoord_1[2], this.AvatarInfo.mG_ACTION_INFO.mCoord_2[0], this.AvatarInfo.mG_ACTION_INFO.mCoord_2[1], this.AvatarInfo.mG_ACTION_INFO.mCoord_2[2], this.AvatarInfo.mG_ACTION_INFO.mSpeed, 0, 0, 0, 0))
		{
			return;
		}
	}

	private void A_003()
	{
		if (this.ClientIndex != 0)
		{
			return;
		}
		if (this.ChangeSwimIDLEState())
		{
			return;
		}
		if (this.INPUT_FOR_STOP())
		{
			return;
		}
		this.PROCESS_FOR_IDLE();
		// Here the base is 13, so mWeapon 1 gives 13 and mWeapon 2 gives 14, and TimeForMotion
		// must exceed 30 rather than 10.
		if (this.TimeForMotion > 30f && !S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(13 + (this.AvatarInfo.mWeapon - 1), this.AvatarInfo.mG_ACTION_INFO.mFront, this.AvatarInfo.mG_ACTION_INFO.mCoord_1[0], this.AvatarInfo.mG_ACTION_INFO.mCoord_1[1], this.AvatarInfo.mG_ACTION_INFO.mCoord_1[2], this.AvatarInfo.mG_ACTION_INFO.mCoord_2[0], this.AvatarInfo.mG_ACTION_INFO.mCoord_2[1], this.AvatarInfo.mG_ACTION_INFO.mCoord_2[2], this.AvatarInfo.mG_ACTION_INFO.mSpeed, 0, 0, 0, 0))
		{
			return;
		}
	}

	private void A_004()
	{
		if (this.ClientIndex != 0)
		{
			return;
		}
		if (this.ChangeSwimIDLEState())
		{
			return;
		}
		if (this.INPUT_FOR_STOP())
		{
			return;
		}
		this.PROCESS_FOR_IDLE();
		if (this.TimeForMotion > 30f && !S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(13 + (this.AvatarInfo.mWeapon - 1), this.AvatarInfo.mG_ACTION_INFO.mFront, this.AvatarInfo.mG_ACTION_INFO.mCoord_1[0], this.AvatarInfo.mG_ACTION_INFO.mCoord_1[1], this.AvatarInfo.mG_ACTION_INFO.mCoord_1[2], this.AvatarInfo.mG_ACTION_INFO.mCoord_2[0], this.AvatarInfo.mG_ACTION_INFO.mCoord_2[1], this.AvatarInfo.mG_ACTION_INFO.mCoord_2[2], this.AvatarInfo.mG_ACTION_INFO.mSpeed, 0, 0, 0, 0))
		{
			return;
		}
	}

	private void A_005()
	{
		if (this.ClientIndex != 0)
		{
			return;
		}
		if (this.ChangeSwimIDLEState())
		{
			return;
		}
		if (this.INPUT_FOR_STOP())
		{
			return;
		}
		this.PROCESS_FOR_IDLE();
		if (this.TimeForMotion > 30f && !S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_1(13 + (this.AvatarInfo.mWeapon - 1), this.AvatarInfo.mG_ACTION_INFO.mFront, this.AvatarInfo.mG_ACTION_INFO.mCoord_1[0], this.AvatarInfo.mG_ACTION_INFO.mCoord_1[1], this.AvatarInfo.mG_ACTION_INFO.mCoord_1[2], this.AvatarInfo.mG_ACTION_INFO.mCoord_2[0], this.AvatarInfo.mG_ACTION_INFO.mCoord_2[1], this.AvatarInfo.mG_ACTION_INFO.mCoord_2[2], this.AvatarInfo.mG_ACTION_INFO.mSpeed, 0, 0, 0, 0))
		{
			return;
		}
	}
}
