/// <summary>
/// Message numbers (MESSAGE table) of the auto-hunt option labels.
/// </summary>
public class MESSAGE_INDEX
{
    public const int AUTOHUNTING_OPTION_LABEL_04 = 704;
    public const int AUTOHUNTING_OPTION_LABEL_05 = 705;
    public const int AUTOHUNTING_OPTION_LABEL_06 = 706;
    public const int AUTOHUNTING_OPTION_LABEL_08 = 708;
    public const int AUTOHUNTING_OPTION_LABEL_09 = 709;
    public const int AUTOHUNTING_OPTION_LABEL_10 = 710;
    public const int AUTOHUNTING_OPTION_LABEL_12 = 712;
    public const int AUTOHUNTING_OPTION_LABEL_15 = 715;
}
