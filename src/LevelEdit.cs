using UnityEngine;

/// <summary>
/// ExecuteInEditMode makes Start also run in the editor, so the level visuals appear while editing
/// as well as in play.
/// </summary>
[ExecuteInEditMode]

public class LevelEdit : MonoBehaviour {

    GameObject[] obs;
    public GameObject checkpoint, tall, cone, barrier;

	// Use this for initialization
	void Start ()
    {
        obs = GameObject.FindGameObjectsWithTag("Checkpoint");
        foreach (GameObject item in obs)
        {
            GameObject prefab = (GameObject)Instantiate(checkpoint, item.transform.position, item.transform.rotation);
            // Each visual prefab first copies its marker's rotation, then gets an extra -90° about
            // X. All four marker tags are handled the same way.
            prefab.transform.Rotate(-90, 0, 0);
            // Parenting keeps the world position and makes the visual move with its marker. Visuals
            // made in the editor aren't saved with the scene, so each run adds only its own.
            prefab.transform.parent = item.transform;
            if (!Application.isPlaying) prefab.hideFlags = HideFlags.DontSave;
        }

        obs = GameObject.FindGameObjectsWithTag("tall");
        foreach (GameObject item in obs)
        {
            GameObject prefab = (GameObject)Instantiate(tall, item.transform.position, item.transform.rotation);
            prefab.transform.Rotate(-90, 0, 0);
            prefab.transform.parent = item.transform;
            if (!Application.isPlaying) prefab.hideFlags = HideFlags.DontSave;
        }

        obs = GameObject.FindGameObjectsWithTag("cone");
        foreach (GameObject item in obs)
        {
            GameObject prefab = (GameObject)Instantiate(cone, item.transform.position, item.transform.rotation);
            prefab.transform.Rotate(-90, 0, 0);
            prefab.transform.parent = item.transform;
            if (!Application.isPlaying) prefab.hideFlags = HideFlags.DontSave;
        }

        obs = GameObject.FindGameObjectsWithTag("barrier");
        foreach (GameObject item in obs)
        {
            GameObject prefab = (GameObject)Instantiate(barrier, item.transform.position, item.transform.rotation);
            prefab.transform.Rotate(-90, 0, 0);
            prefab.transform.parent = item.transform;
            if (!Application.isPlaying) prefab.hideFlags = HideFlags.DontSave;
        }

    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
