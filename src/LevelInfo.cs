using UnityEngine;

/// <summary>
/// Per-level data that GameCore reads through FindObjectOfType. time_limit is in seconds.
/// </summary>
public class LevelInfo : MonoBehaviour {

    public int time_limit;
    public int hit_limit;
    public string message;

	// Use this for initialization
	void Start () {
        // This script is for obtaining data from prefabs
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
