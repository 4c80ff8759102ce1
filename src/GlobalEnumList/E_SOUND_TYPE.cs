namespace GlobalEnumList
{
    /// <summary>
    /// Extra sound numbers for PLAY_UI_EFFECT_SOUND2.
    /// </summary>
    public enum E_SOUND_TYPE
    {
        E_LEVEL_UP_BASIC = 409,
    }
}
