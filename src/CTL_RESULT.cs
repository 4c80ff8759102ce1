/// <summary>
/// Result code of the party replies. 0 is success.
/// </summary>
public class CTL_RESULT
{
    public const int CS_OK = 0;
}
