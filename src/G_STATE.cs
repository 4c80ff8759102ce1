/// <summary>
/// State of a BulletObject.
/// </summary>
public enum G_STATE
{
    NONE = 0,
    BULLET_FOR_PLAYER,
    BULLET_FOR_ENEMY,
    BULLET_DESTROY,
    BULLET_DESTROY_FOR_MONSTER,
}
