using UnityEngine;

/// <summary>
/// Both Unity messages are empty, so this component does nothing per frame.
/// </summary>
public class ProgressSystem : BaseGameSystem {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
