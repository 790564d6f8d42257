using UnityEngine;

/// <summary>
/// All callbacks are empty, so attaching this component adds no behaviour.
/// </summary>
public class CameraObject : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate ()
	{

	}
	
	void OnApplicationQuit ()
	{

	}
}
