/*
 * Abstract base that makes each UI subclass implement the Unity lifecycle callbacks plus
 * activation hooks, and carries a depth range from 0 to 99999.
 */
using UnityEngine;

public abstract class UIBase : MonoBehaviour
{
    protected int BaseMinDepth;
    protected int BaseMaxDepth = 99999;

    public abstract void OnEnable();

    public abstract void OnDisable();

    public abstract void Awake();

    public abstract void Start();

    public abstract void OnActive();

    public abstract void DeActive();

    public abstract void OnDestroy();
}
