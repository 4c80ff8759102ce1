/*
 * Holds editor-assigned references to two button objects, with no behaviour.
 */
using UnityEngine;

public class UIInGameExtraBtn : MonoBehaviour {

	public GameObject AutoBtn;
	public GameObject RestoreBtn;
}
