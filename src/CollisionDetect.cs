using UnityEngine;

/// <summary>
/// On the bike: counts the coins it rides through and flags the crash when it hits a car.
/// </summary>
public class CollisionDetect : MonoBehaviour {

	public static bool collided;
	public static int coinsCollected;

	// Use this for initialization
	void Start () 
	{
		coinsCollected = 0;
	}

	void OnTriggerEnter(Collider other)
	{
		// A hidden coin is already taken; CoinRotate shows it again a second later.
		if (other.GetComponent<CoinRotate>() && other.GetComponent<MeshRenderer>().enabled)
		{
			other.GetComponent<MeshRenderer>().enabled = false;
			coinsCollected++;
		}
		if (other.GetComponent<TrafficMovement>())
		{
			collided = true;
		}
	}
}
