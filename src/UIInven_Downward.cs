using UnityEngine;

/// <summary>
/// Panel below the inventory. It has no behavior of its own.
/// </summary>
public class UIInven_Downward : UIObjContents
{
    // Use this for initialization
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {
    }
}
