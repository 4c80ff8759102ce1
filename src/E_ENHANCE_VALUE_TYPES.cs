/// <summary>
/// Colour step of a weapon's enhance effect.
/// </summary>
public enum E_ENHANCE_VALUE_TYPES
{
    E_ENHANCE_VALUE_TYPES_BLUE = 0,
    E_ENHANCE_VALUE_TYPES_PURPLE,
    E_ENHANCE_VALUE_TYPES_RED,
    E_ENHANCE_VALUE_TYPES_RED_MAX,
    E_ENHANCE_VALUE_TYPES_GOD,
}
