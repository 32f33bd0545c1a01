using UnityEngine;
using System.Collections;

/// <summary>
/// On the bike: the nitrous boost that Movement asks for when the camera slide ends.
/// </summary>
public class BikeManager : MonoBehaviour {

	public static bool inBoost;
	/// <summary>
	/// Speed to go back to after the boost; Movement raises it at a milestone during the boost.
	/// </summary>
	public float originalSpeed;
	public GameObject flames;

	// Use this for initialization
	void Start () 
	{
		inBoost = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (GetComponent<Movement>().startNitrous)
		{
			GetComponent<Movement>().startNitrous = false;
			StartCoroutine(Boost());
		}
	}

	IEnumerator Boost()
	{
		// Doubled for the few seconds of the boost.
		originalSpeed = GetComponent<Movement>().bikeSpeed;
		GetComponent<Movement>().bikeSpeed = originalSpeed * 2;
		flames.SetActive(true);
		inBoost = true;
		yield return new WaitForSeconds(3);
		GetComponent<Movement>().bikeSpeed = originalSpeed;
		flames.SetActive(false);
		inBoost = false;
	}
}
