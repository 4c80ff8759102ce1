/*
 * Holds one server's number, address, port, state, name and recommendation value; Initialize
 * clears only the number, IP and name.
 */
using UnityEngine;


public struct SERVER_INFO
{
    #region Declare - Variants

    public int mServerNumber;
    public string mServerIP;
    public int mServerPort;
    public int mServerState;
    public string mServerName;
    public int mServerRecomand;

    #endregion

    #region Declare - common functions

    public void Initialize()
    {
        mServerNumber = 0;
        mServerIP = string.Empty;
        mServerName = string.Empty;
    }

    #endregion
}
