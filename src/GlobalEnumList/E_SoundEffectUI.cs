namespace GlobalEnumList
{
    /// <summary>
    /// Extra sound numbers of the skill buttons.
    /// </summary>
    public enum E_SoundEffectUI
    {
        E_UISound3 = 3,
    }
}
