using UnityEngine;

/// <summary>
/// On the bike in level_2: after the crash shows the ragdoll where the bike is, and cam tells
/// PlayerCamera to follow it.
/// </summary>
public class _EnableRagdoll : MonoBehaviour {

	public static bool cam;
	public GameObject ragdoll;

	// Use this for initialization
	void Start () 
	{
		cam = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (CollisionDetect.collided && !cam)
		{
			ragdoll.transform.position = transform.position;
			ragdoll.SetActive(true);
			cam = true;
		}
	}
}
