using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The socket core of the network object: connect, close, the server list from the locate server,
/// and the receive loop that hands each reply to its R_ function on the main thread.
/// </summary>
public partial class S02_NETWORK_OBJECT : MonoBehaviour
{
    //--- Locate server address, "IP:PORT". Null means read it from Resources/NetworkConfigure.txt.
    public static string mLOCATE_ADDRESS = null;

    Socket mSocket = null;
    public int mVERSION_VALUE = 1;
    public bool mNetworkErrorState = false;

    bool mWaitForActionPacket;
    bool mWaitForItemPacket;
    bool mWaitForGoldPacket;

    public int mTOTAL_LOCATE_INFO_NUM = 0;
    public LOCATE_INFO[] mLOCATE_INFO = new LOCATE_INFO[0];

    public List<MARKET_ITEMINFO> ListMarketItemInfo = new List<MARKET_ITEMINFO>();
    List<ITEM_FACTOR> LoseItemFactors = new List<ITEM_FACTOR>();

    InGameManager InGameManager;
    PlayerActor[] PlayerActors;
    EnemyActor[] EnemyActors;
    UIInGame UI_InGame;

    G_MEMBER_INFO mG_MEMBER_INFO_FOR_PACKET;
    G_AVATAR_INFO[] mG_AVATAR_INFO_FOR_PACKET;
    G_WORLD_INFO mG_WORLD_INFO_FOR_PACKET;
    G_PARTY_INFO mG_PARTY_INFO_FOR_PACKET;
    G_GUILD_INFO mG_GUILD_INFO_FOR_PACKET;
    G_RANK_INFO mG_RANK_INFO_FOR_PACKET;
    G_OBJECT_FOR_AVATAR mG_OBJECT_FOR_AVATAR_FOR_PACKET;
    G_OBJECT_FOR_NPC mG_OBJECT_FOR_NPC_FOR_PACKET;
    G_OBJECT_FOR_MONSTER mG_OBJECT_FOR_MONSTER_FOR_PACKET;
    G_OBJECT_FOR_ITEM mG_OBJECT_FOR_ITEM_FOR_PACKET;
    G_SHOP_GOLD_INFO mG_SHOP_GOLD_INFO_FOR_PACKET;
    G_SHOP_SILVER_INFO mG_SHOP_SILVER_INFO_FOR_PACKET;

    //--- Bytes read from the socket and not yet handed out as whole packets.
    byte[] mRecvStream;
    int mRecvStreamSize;

    //--- Reply id -> R_ function, built from PACKET_REPLY_ID (each constant is named after its function).
    Dictionary<int, Action> mRECV_FUNCTION;

    void Awake()
    {
        mInstance = this;
        DontDestroyOnLoad(this);

        // The rank reply is the largest: 8 header + 4 result + 130004 = 130016 bytes.
        mRecvBuffer_1 = new byte[130016];
        mRecvStream = new byte[130016];
        mRecvStreamSize = 0;

        mG_MEMBER_INFO_FOR_PACKET.Initialize();
        mG_AVATAR_INFO_FOR_PACKET = new G_AVATAR_INFO[3];
        mG_AVATAR_INFO_FOR_PACKET[0].Initialize();
        mG_AVATAR_INFO_FOR_PACKET[1].Initialize();
        mG_AVATAR_INFO_FOR_PACKET[2].Initialize();
        mG_WORLD_INFO_FOR_PACKET.Initialize();
        mG_PARTY_INFO_FOR_PACKET.Initialize();
        mG_GUILD_INFO_FOR_PACKET.Initialize();
        mG_RANK_INFO_FOR_PACKET.Initialize();
        mG_OBJECT_FOR_AVATAR_FOR_PACKET.Initialize();
        mG_OBJECT_FOR_NPC_FOR_PACKET.Initialize();
        mG_OBJECT_FOR_MONSTER_FOR_PACKET.Initialize();
        mG_OBJECT_FOR_ITEM_FOR_PACKET.Initialize();
        mG_SHOP_GOLD_INFO_FOR_PACKET.Initialize();
        mG_SHOP_SILVER_INFO_FOR_PACKET.Initialize();

        mRECV_FUNCTION = new Dictionary<int, Action>();
        foreach (FieldInfo tField in typeof(PACKET_REPLY_ID).GetFields())
        {
            mRECV_FUNCTION[(int)tField.GetValue(null)] = (Action)Delegate.CreateDelegate(typeof(Action), this, tField.Name);
        }

        // The title screen lists the servers as soon as it opens, so the list is fetched here.
        GetLocateInfo();
    }

    /// <summary>
    /// Reads what has arrived without blocking, then hands out every whole packet: the 8-byte
    /// header is [int id][int length of the whole packet]. Each packet is copied to mRecvBuffer_1
    /// at 0 before its R_ function runs. A handler may send, close or reconnect, so the loop stops
    /// as soon as the socket it started with is gone.
    /// </summary>
    void Update()
    {
        if (mSocket == null)
        {
            return;
        }

        Socket tSocket = mSocket;

        try
        {
            if (tSocket.Poll(0, SelectMode.SelectRead))
            {
                int tAvailable = tSocket.Available;

                // Readable with nothing to read: the server has closed the connection.
                if (tAvailable == 0)
                {
                    mNetworkErrorState = true;
                    Close();
                    return;
                }

                if (mRecvStream.Length - mRecvStreamSize < tAvailable)
                {
                    Array.Resize(ref mRecvStream, mRecvStreamSize + tAvailable);
                }
                mRecvStreamSize += tSocket.Receive(mRecvStream, mRecvStreamSize, tAvailable, SocketFlags.None);
            }
        }
        catch (Exception e)
        {
            Debug.Log(e.ToString());

            mNetworkErrorState = true;
            Close();
            return;
        }

        while (mSocket == tSocket && mRecvStreamSize >= 8)
        {
            int tPacketID = BitConverter.ToInt32(mRecvStream, 0);
            int tPacketSize = BitConverter.ToInt32(mRecvStream, 4);

            if (mRecvStreamSize < tPacketSize)
            {
                break;
            }

            Array.Copy(mRecvStream, 0, mRecvBuffer_1, 0, tPacketSize);
            mRecvStreamSize -= tPacketSize;
            Array.Copy(mRecvStream, tPacketSize, mRecvStream, 0, mRecvStreamSize);

            Action tFunction;
            if (mRECV_FUNCTION.TryGetValue(tPacketID, out tFunction))
            {
                tFunction();
            }
        }
    }

    /// <summary>
    /// Connects to a game server, closing any open connection first. 0 = connected, 1 = the server
    /// refused or did not answer, 2 = any other failure.
    /// </summary>
    public int Connect(string tIP, int tPort)
    {
        Close();

        Socket tSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        try
        {
            tSocket.Connect(tIP, tPort);
        }
        catch (SocketException e)
        {
            Debug.Log(e.ToString());
            tSocket.Close();
            return 1;
        }
        catch (Exception e)
        {
            Debug.Log(e.ToString());
            tSocket.Close();
            return 2;
        }

        mSocket = tSocket;
        return 0;
    }

    /// <summary>
    /// Closes the connection if there is one and clears the wait flags. A close that follows a
    /// network error (mNetworkErrorState) is reported and goes back to the login scene.
    /// </summary>
    public void Close()
    {
        if (mSocket != null)
        {
            mSocket.Close();
            mSocket = null;
        }
        mRecvStreamSize = 0;

        mWaitForPacketResult = false;
        mWaitForActionPacket = false;
        mWaitForItemPacket = false;
        mWaitForGoldPacket = false;

        if (mNetworkErrorState)
        {
            mNetworkErrorState = false;

            S01_GLOBAL_OBJECT.Instance.STOP_BGM_SOUND();
            S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_1(S03_DATA_OBJECT.Instance.GET_MESSAGE(537));
            SceneManager.LoadScene("M02_LOGIN");
        }
    }

    /// <summary>
    /// Asks the locate server for the server list and waits for the answer. Request: [int id]
    /// [int version]. Reply body: [int result][int count] and count records of [int active]
    /// [int number][16-byte IP][int port][int limit][int present]. 0 = list filled, 1 = no
    /// connection, 2 = the exchange failed, else the locate server's result (4 = version refused).
    /// </summary>
    public int GetLocateInfo()
    {
        if (mLOCATE_ADDRESS == null)
        {
            mLOCATE_ADDRESS = Resources.Load<TextAsset>("NetworkConfigure.txt").ToString().Trim();
        }
        string[] tAddress = mLOCATE_ADDRESS.Split(':');

        Socket tSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        try
        {
            tSocket.Connect(tAddress[0], int.Parse(tAddress[1]));
        }
        catch (Exception e)
        {
            Debug.Log(e.ToString());
            tSocket.Close();
            return 1;
        }

        byte[] tBuffer = new byte[8];
        try
        {
            Array.Copy(BitConverter.GetBytes((int)E_PACKET.CL_LOCATE), 0, tBuffer, 0, 4);
            Array.Copy(BitConverter.GetBytes(mVERSION_VALUE), 0, tBuffer, 4, 4);
            tSocket.Send(tBuffer, 0, 8, SocketFlags.None);

            // The first 8 bytes are the header; its length field sizes the rest.
            int tSize = 0;
            while (tSize < tBuffer.Length)
            {
                int tRecv = tSocket.Receive(tBuffer, tSize, tBuffer.Length - tSize, SocketFlags.None);
                if (tRecv == 0)
                {
                    return 2;
                }
                tSize += tRecv;
                if (tSize == 8)
                {
                    Array.Resize(ref tBuffer, BitConverter.ToInt32(tBuffer, 4));
                }
            }
        }
        catch (Exception e)
        {
            Debug.Log(e.ToString());
            return 2;
        }
        finally
        {
            tSocket.Close();
        }

        int tResult = BitConverter.ToInt32(tBuffer, 8);
        if (tResult != 0)
        {
            return tResult;
        }

        int tIndex = 12;
        mTOTAL_LOCATE_INFO_NUM = BitConverter.ToInt32(tBuffer, tIndex);
        tIndex += 4;
        mLOCATE_INFO = new LOCATE_INFO[mTOTAL_LOCATE_INFO_NUM];
        for (int i = 0; i < mTOTAL_LOCATE_INFO_NUM; i++)
        {
            mLOCATE_INFO[i].mActiveState = BitConverter.ToInt32(tBuffer, tIndex);
            tIndex += 4;
            mLOCATE_INFO[i].mServerNumber = BitConverter.ToInt32(tBuffer, tIndex);
            tIndex += 4;
            mLOCATE_INFO[i].mServerIP = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.GetEncoding(949).GetString(tBuffer, tIndex, 16));
            tIndex += 16;
            mLOCATE_INFO[i].mServerPort = BitConverter.ToInt32(tBuffer, tIndex);
            tIndex += 4;
            mLOCATE_INFO[i].mPlayerLimitNum = BitConverter.ToInt32(tBuffer, tIndex);
            tIndex += 4;
            mLOCATE_INFO[i].mPlayerPresentNum = BitConverter.ToInt32(tBuffer, tIndex);
            tIndex += 4;
        }
        return 0;
    }

    /// <summary>
    /// True while an action request waits for its answer; the actors hold their next action until then.
    /// </summary>
    public bool CHECK_NETWORK_LOCK_FOR_ACTION()
    {
        return mWaitForActionPacket;
    }
}
