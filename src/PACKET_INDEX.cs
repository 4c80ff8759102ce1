/// <summary>
/// Offset of a reply body: the 8-byte header [int id][int length] comes first.
/// </summary>
public class PACKET_INDEX
{
    public const int OBJECT_HEADER = 8;
}
