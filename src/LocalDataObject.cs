/// <summary>
/// Holder of the outlaw states (mOutlawState 0 is peaceful).
/// </summary>
public class LocalDataObject
{
    public enum E_OUTLAW_STATE
    {
        PEACE = 0,
        CRIMINAL = 1,
    }
}
