/// <summary>
/// Variant within effect kind 13; 2 is the fall into water.
/// </summary>
public enum G_D2_3_EFFECT_DESTRUCTION_INFO
{
    FOLLOW_OBJECT = 2,
}
