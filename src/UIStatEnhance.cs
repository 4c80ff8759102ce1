using UnityEngine;

/// <summary>
/// Placeholder behaviour with no logic yet.
/// </summary>
public class UIStatEnhance : MonoBehaviour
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
