using UnityEngine;

/// <summary>
/// Page component with empty Unity lifecycle methods.
/// </summary>
public class UIPetVehicleInfoPage : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
