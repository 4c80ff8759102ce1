/// <summary>
/// Index of the option window's contents (uiObjContents), in the order of OPTION_STEP.
/// </summary>
public partial class UIOption
{
    public enum E_PANNEL_TYPE
    {
        AUTO_SETTING = 2,
    }
}
