/*
 * Plays a splash sequence: the company logo for 1 second, the game logo for 2 seconds, then it
 * loads MenuScene.
 */
using UnityEngine;
using System.Collections;
using NeocortexData;


public class Splash : MonoBehaviour {
		
	public GameObject GameLogo , CompanyLogo ;
	// Use this for initialization
	void Start () 
	{
        
		GameLogo.gameObject.SetActive(false);
        CompanyLogo.gameObject.SetActive(true);
        StartCoroutine("startspalsh");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	IEnumerator startspalsh()
	{
		// WaitForSeconds uses scaled time, so these delays stretch or stall if Time.timeScale
		// changes.
		yield return new WaitForSeconds(1);
		
		CompanyLogo.gameObject.SetActive(false);
		GameLogo.gameObject.SetActive(true);
		yield return new WaitForSeconds(2);
		GameLogo.gameObject.SetActive(false);
        Application.LoadLevel("MenuScene");
		
	}
}
