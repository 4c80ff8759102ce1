/// <summary>
/// Width of one int field of a packet.
/// </summary>
public class PACKET_ID
{
    public const int INDEX_SIZE = 4;
}
