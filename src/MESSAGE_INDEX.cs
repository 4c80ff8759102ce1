/// <summary>
/// Message numbers (MESSAGE table) of the auto-hunt option labels.
/// </summary>
public class MESSAGE_INDEX
{
    public const int AUTOHUNTING_OPTION_LABEL_04 = 1104;
    public const int AUTOHUNTING_OPTION_LABEL_05 = 1105;
    public const int AUTOHUNTING_OPTION_LABEL_06 = 1106;
    public const int AUTOHUNTING_OPTION_LABEL_08 = 1108;
    public const int AUTOHUNTING_OPTION_LABEL_09 = 1109;
    public const int AUTOHUNTING_OPTION_LABEL_10 = 1110;
    public const int AUTOHUNTING_OPTION_LABEL_12 = 1112;
    public const int AUTOHUNTING_OPTION_LABEL_15 = 1115;
}
