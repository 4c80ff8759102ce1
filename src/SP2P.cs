/// <summary>
/// Answers to another player's request sent with T_COMMUNITY. A reject is 2, as the friend
/// request's deny is sent as a raw 2.
/// </summary>
public class SP2P
{
    public enum eCommunityState
    {
        REJECT = 2,
    }
}
