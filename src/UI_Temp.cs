/*
 * At start it faces the same direction as Cube. On each L key press it turns toward Cube1, copies
 * its rotation onto Cube and logs the yaw before and after.
 */
using UnityEngine;

public class UI_Temp : MonoBehaviour
{
    public GameObject Cube = null;
    public GameObject Cube1 = null;
    public GameObject Cube2 = null;

    Quaternion q;

    void Start()
    {
        transform.forward = Cube.transform.forward;


    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.L))
        {
            transform.forward = (Cube1.transform.position - transform.position).normalized;

            Debug.Log("eulerAngle : " + transform.eulerAngles.y);
            Cube.transform.eulerAngles = transform.eulerAngles;
            Debug.Log("111 : " + Cube.transform.eulerAngles.y);
        }
    }
}
