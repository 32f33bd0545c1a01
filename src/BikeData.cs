using UnityEngine;
using NeocortexData;


/// <summary>
/// Only holds references to the coin, distance and speed text objects.
/// </summary>
public class BikeData : MonoBehaviour {

    public GameObject TextCoin;
    public GameObject TextDistance , TextSpeed;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{

	}
}
