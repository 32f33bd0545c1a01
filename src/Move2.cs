/*
 * Moves its object half a unit along its own Z axis every frame, so its speed depends on the frame
 * rate.
 */
using UnityEngine;

public class Move2 : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
        transform.Translate(0, 0, .5f);
    }
}
