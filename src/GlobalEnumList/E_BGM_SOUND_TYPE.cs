namespace GlobalEnumList
{
    /// <summary>
    /// Music for PLAY_BGM_SOUND, which takes a zone number and -1 for the title music.
    /// </summary>
    public enum E_BGM_SOUND_TYPE
    {
        SCENE_BGM_04_MAIN = -1,
    }
}
