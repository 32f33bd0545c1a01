using UnityEngine;
using System.Collections;

/// <summary>
/// One per lane, disabled until the run starts. Every few seconds lays a short row of coins in its
/// lane, starting its own z ahead of the bike.
/// </summary>
public class CoinManager : MonoBehaviour {

	public GameObject coin;
	public int coinsInRow = 5;
	public float coinGap = 4;

	// Use this for initialization
	void Start () 
	{
		StartCoroutine(PlaceCoins());
	}

	IEnumerator PlaceCoins()
	{
		while (!CollisionDetect.collided)
		{
			for (int i = 0; i < coinsInRow; i++)
			{
				GameObject newCoin = Instantiate(coin, new Vector3(transform.position.x, transform.position.y, Movement.distanceTravelled + transform.position.z + i * coinGap), coin.transform.rotation);
				newCoin.transform.parent = transform;
			}
			yield return new WaitForSeconds(Random.Range(3f, 6f));
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Coins left far behind the bike are removed.
		foreach (CoinRotate passed in GetComponentsInChildren<CoinRotate>())
		{
			if (passed.transform.position.z < Movement.distanceTravelled - 100)
				Destroy(passed.gameObject);
		}
	}
}
