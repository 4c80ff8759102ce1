/// <summary>
/// Run motion numbers, named by the number they stand for.
/// </summary>
public class UtilityMotion
{
    public const int CONST_MT_02_RUN = 2;
    public const int CONST_MT_100_RUN_90 = 100;
    public const int CONST_MT_101_RUN_120 = 101;
    public const int CONST_MT_103_RUN_TRIP_90 = 103;
    public const int CONST_MT_104_RUN_TRIP_120 = 104;
}
