/// <summary>
/// Event kinds of S01_GLOBAL_OBJECT.SetFirebaseLogEvent: 1 is a level reached.
/// </summary>
public class FIREBASE_LOG_TYPE
{
    public const int CUSTOM = 1;
}
