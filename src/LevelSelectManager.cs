using UnityEngine;

/// <summary>
/// This class has no logic of its own.
/// </summary>
public class LevelSelectManager : MonoBehaviour {

    
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
