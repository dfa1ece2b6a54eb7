using UnityEngine;

/// <summary>
/// Unlike the other commands, this is a MonoBehaviour, not a RenCommand.
/// </summary>
public class RCMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
