/*
 * Once the current motion has played its full animation length, picks a motion index by level,
 * plays it and stores the action coordinates as a Vector3; for ClientIndex 0 the network call must
 * accept that index first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static Define;


public partial class PlayerActor : MonoBehaviour {

	private void A_001() {
		float num = GetModelAnimLen(MotionToString(AvatarInfo.mG_ACTION_INFO.mIndex));
		// Returns early until the elapsed motion time reaches the clip length.
		if (TimeForMotion < num) {
			return;
		}
		// A false result leaves the index and motion unchanged, so a later call can try again.
		if (ClientIndex == 0) {
			if (AvatarInfo.mLevel <= 112) {
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(2, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2])) {
					return;
				}
			} else if (AvatarInfo.mLevel <= 145) {
				if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(100, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2])) {
					return;
				}
			} else if (!S02_NETWORK_OBJECT.Instance.T_G_ACTION_INFO_2(101, AvatarInfo.mG_ACTION_INFO.mFront, AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2])) {
				return;
			}
		}
		// Example: level 130 fails the 112 test, passes the 145 test and gets index 100, the same
		// value sent above.
		if (AvatarInfo.mLevel <= 112) {
			AvatarInfo.mG_ACTION_INFO.mIndex = 2;
		} else if (AvatarInfo.mLevel <= 145) {
			AvatarInfo.mG_ACTION_INFO.mIndex = 100;
		} else {
			AvatarInfo.mG_ACTION_INFO.mIndex = 101;
		}
		PLAY_MOTION(true, false, false, false, false);
		mAUTO_HUNT_POST_COORD = new Vector3(AvatarInfo.mG_ACTION_INFO.mCoord_1[0], AvatarInfo.mG_ACTION_INFO.mCoord_1[1], AvatarInfo.mG_ACTION_INFO.mCoord_1[2]);
	}
}
