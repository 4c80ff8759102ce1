/// <summary>
/// Extra sound numbers named by their clip number.
/// </summary>
public class VALUE
{
    public const int SOUND_EFF_416 = 416;
    public const int SOUND_EFF_417 = 417;
}
