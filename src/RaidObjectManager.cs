/*
 * Plays door animations when server messages arrive: the castle standby message plays AnimDoor and
 * the castle-in message plays AnimDoor_2, each only if assigned.
 */
using UnityEngine;

public class RaidObjectManager : MonoBehaviour {

    public Animation AnimDoor;
    public Animation AnimDoor_2;

	/// <summary>
	/// Listeners are added on enable and removed on disable, so a disabled object does not react.
	/// </summary>
	void OnEnable () {
        BroadCastMessenger.AddListener(Network.Messages.S_MESSAGE.SM_SERVER_ETCPACKET_USER_CASTLE_STANDBY, Server_RaidStart);
        BroadCastMessenger.AddListener(Network.Messages.S_MESSAGE.SM_SERVER_ETCPACKET_USER_CASTLEIN, Server_RaidStart_2);
    }
    void OnDisable()
    {
        BroadCastMessenger.RemoveListener(Network.Messages.S_MESSAGE.SM_SERVER_ETCPACKET_USER_CASTLE_STANDBY, Server_RaidStart);
        BroadCastMessenger.RemoveListener(Network.Messages.S_MESSAGE.SM_SERVER_ETCPACKET_USER_CASTLEIN, Server_RaidStart_2);
    }

    void Server_RaidStart()
    {
        if (AnimDoor != null)
        {
            AnimDoor.Play();
        }
    }

    void Server_RaidStart_2()
    {
        if (AnimDoor_2 != null)
        {
            AnimDoor_2.Play();
        }
    }

}
