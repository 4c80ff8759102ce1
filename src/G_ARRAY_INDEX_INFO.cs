/// <summary>
/// Index of each axis in a coordinate array.
/// </summary>
public class G_ARRAY_INDEX_INFO
{
    public const int X = 0;
    public const int Y = 1;
    public const int Z = 2;
}
