using UnityEngine;
using System.Collections;

/// <summary>
/// One per lane, disabled until the run starts. Its x and y are the lane's, its z how far ahead of
/// the bike the cars come in.
/// </summary>
public class TrafficManager : MonoBehaviour {

	/// <summary>
	/// Static, so the milestones shorten the waits of every lane; the menus set them back.
	/// </summary>
	public static float minWaitTime = 5, maxWaitTime = 8;
	public GameObject car;

	// Use this for initialization
	void Start () 
	{
		StartCoroutine(SpawnCars());
	}

	IEnumerator SpawnCars()
	{
		while (Menu2D.gameStart && !CollisionDetect.collided)
		{
			yield return new WaitForSeconds(Random.Range(minWaitTime, maxWaitTime));
			if (!CollisionDetect.collided)
			{
				GameObject newCar = Instantiate(car, new Vector3(transform.position.x, transform.position.y, Movement.distanceTravelled + transform.position.z), car.transform.rotation);
				newCar.transform.parent = transform;
			}
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Cars left far behind the bike are removed.
		foreach (TrafficMovement passed in GetComponentsInChildren<TrafficMovement>())
		{
			if (passed.transform.position.z < Movement.distanceTravelled - 100)
				Destroy(passed.gameObject);
		}
	}
}
