/*
 * Spins an assigned transform slowly around its own z axis.
 */
using UnityEngine;

public class test_BIke_rotation : MonoBehaviour
{
	public Transform bike_rotation;

	void Start()
	{
	
	}

	void Update()
	{
		// Scaling by frame time gives one degree per second at any frame rate.
		bike_rotation.Rotate(0, 0, Time.deltaTime * 1.0f);
	}
}
