using UnityEngine;
using System.Collections;

/// <summary>
/// Moves one car along its own z axis every frame and scores at most one near miss per car against
/// the object named "Character".
/// </summary>
public class TrafficMovement : MonoBehaviour
{
    public float speed;
    public bool incoming;
    public GameObject closeText;
    GameObject biker;
    /// <summary>
    /// Set once a near miss is scored and never cleared in this file, so each car counts at most
    /// once.
    /// </summary>
    bool close;
    public float nearX;                         // Divergence aloing the bike's x axis 
    public float nearZ;                         // Divergence along the bike's z axis
    /// <summary>
    /// Static, so all cars add to one shared count; this file never resets it.
    /// </summary>
    public static int nearMiss = 0;             // Globally stored nearMiss count
    bool colorChange;                           // Used to initialize the color change coroutine once
    public GameObject[] horns = new GameObject[3];

    void Start()
    {
        biker = GameObject.Find("Character");
        close = false;
        horns[0] = GameObject.Find("Honk1");
        horns[1] = GameObject.Find("Honk2");
        horns[2] = GameObject.Find("Honk3");
    }

    IEnumerator changeColor()                                                   // Changes the color of the biker when a nearmiss occurs
    {
        yield return new WaitForSeconds(.25f);                                  // Stays red for .25 seconds
        biker.GetComponent<Renderer>().material.color = Color.white;            // Changes the biker back to white color
    }

    void UpdateFontSize(float size)
    {
        closeText.GetComponent<GUIText>().fontSize = (int)size;
    }

    void ReverseFontSize()
    {
        // Shrinks the font size back from 4% to 3% of screen height over 0.3 s, e.g. 43.2 to 32.4
        // on a 1080-pixel-high screen.
        iTween.ValueTo(gameObject, iTween.Hash("to", Screen.height * 0.03f, "from", Screen.height * 0.04f, "onupdate", "UpdateFontSize", "time", 0.3f, "EaseType", iTween.EaseType.easeInElastic));
    }

    void Update()
    {
        // Requires timeScale to be exactly 1, so pausing with timeScale 0 freezes cars. Translate
        // is not scaled by deltaTime, so speed is in units per frame.
        if (Time.timeScale == 1f && Menu2D.gameStart)                           // Runs if the game is on screen and in game
        {
            if (!incoming)                                                      // Used to well, start the traffic cars mostly. In this case, all cars going in the same direction
            {
                transform.Translate(0, 0, speed);
            }
            else                                                                // Used to start the traffic cars with opposite directions
            {
                transform.Translate(0, 0, speed);
            }

            // The near zone is a box, |dx| <= nearX and |dz| <= nearZ, not a radius.
            if (Mathf.Abs(transform.position.x - biker.transform.position.x) <= nearX)  // Determines if the x coordinates are similar enough
            {
                if (Mathf.Abs(transform.position.z - biker.transform.position.z) <= nearZ && !close)    // Determines the distance between z coordinates and bike and also checks if its close arleady
                {
                    nearMiss++;
                    closeText.GetComponent<GUIText>().text = "Near Miss: " + nearMiss;
                    iTween.ValueTo(gameObject, iTween.Hash("from", Screen.height * 0.03f, "to", Screen.height * 0.04f, "onupdate", "UpdateFontSize", "oncomplete", "ReverseFontSize", "time", 0.3f, "EaseType", iTween.EaseType.easeOutElastic));
                    Debug.Log("Close Call");
                    // The integer Random.Range excludes its upper bound, so the index is always 0
                    // to horns.Length - 1.
                    horns[Random.Range(0, horns.Length)].GetComponent<AudioSource>().Play();       // Plays horns from a random source
                    biker.GetComponent<Renderer>().material.color = Color.red;  // Colors the bike red
                    close = true;                                               // Set to true so doesn't constantly recolor the bike as long as its close
                    colorChange = true;                                         // Sets to true so that changepath coroutine can run once
                }
            }

            // The coroutine is started from this flag in the same frame the bike turns red, so
            // white is restored 0.25 s later.
            if (colorChange)                                                    // Runs once in update
            {
                colorChange = false;
                StartCoroutine(changeColor());                                  // Check coroutine for functionality
            }
        }
    }
}
