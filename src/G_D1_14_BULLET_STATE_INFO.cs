/// <summary>
/// State of a bullet in InGameManager.Bullets.
/// </summary>
public enum G_D1_14_BULLET_STATE_INFO
{
    READY = 1,
}
