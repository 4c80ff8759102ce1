/// <summary>
/// Client index of the local player in InGameManager.Players.
/// </summary>
public class G_OBJECT_CLIENT_INDEX_INFO
{
    public const int MY_CLIENT_INDEX = 0;
}
