using UnityEngine;

public class CameraFollowPlayer : MonoBehaviour {

	// Use this for initialization
    public GameObject player;
    
	void Start () 
	{
      
	}
	
	// Update is called once per frame
	void Update () 
	{
        // Keeps the camera 20 units ahead on x, level with the player, at fixed z -15.
        transform.localPosition = new Vector3(player.transform.localPosition.x + 20, player.transform.localPosition.y, -15);

	
	}
}
