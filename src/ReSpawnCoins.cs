using UnityEngine;

public class ReSpawnCoins : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		// Makes the coin visible whenever this object starts, such as on scene load.
		gameObject.GetComponent<MeshRenderer>().enabled = true;
	}
	
	// Update is called once per frame
	void Update ()
	{	
	
	}
}
