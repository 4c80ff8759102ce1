/// <summary>
/// Result code of a reply. 0 is success.
/// </summary>
public enum RESULT_CODE
{
    RESULT_CODE_SUCCESS = 0,
}
