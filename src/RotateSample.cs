/*
 * Ping-pongs an iTween RotateBy of 0.25 about x with back easing, starting after 0.4 seconds.
 */
using UnityEngine;

public class RotateSample : MonoBehaviour
{
    // Use this for initialization

    void Start()
    {
        //RotateBy
        iTween.RotateBy(this.gameObject, iTween.Hash("x", 0.25, "easeType", "easeInOutBack", "loopType", "pingPong", "delay", .4));
    }
}
