/// <summary>
/// Size of the header the server puts before each reply: [int id][int length].
/// </summary>
public class P_SOCKET
{
    public const int OUT_MSG_HEADER_SIZE = 8;
}
