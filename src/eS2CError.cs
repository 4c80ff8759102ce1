/// <summary>
/// Result code of a guild reply; 0 is success.
/// </summary>
public enum eS2CError
{
    NonError = 0,
}
