/// <summary>
/// Size of a reply's header: [int id][int length]. The body starts after it.
/// </summary>
public class PacketStructure
{
    public const int PACKET_HEADER_SIZE = 8;
}
