/*
 * Spins a coin at 200 degrees per second. Once its MeshRenderer is switched off, it turns the
 * renderer back on one second later.
 */
using UnityEngine;
using System.Collections;

public class CoinRotate : MonoBehaviour
{
    /// <summary>
    /// Stops a new ReSpawn coroutine from starting on every frame while the coin is hidden.
    /// </summary>
    private bool boolReSpawn;

    // Use this for initialization
    void Start()
    {
        boolReSpawn = true;
    }

    // Update is called once per frame
    void Update()
    {

        transform.Rotate(Vector3.up, 200 * Time.deltaTime);
        if (!gameObject.GetComponent<MeshRenderer>().enabled && boolReSpawn)
        {
            boolReSpawn = false;
            StartCoroutine("ReSpawn");
        }
    }

    IEnumerator ReSpawn()
    {
        yield return new WaitForSeconds(1);
        gameObject.GetComponent<MeshRenderer>().enabled = true;
        boolReSpawn = true;
    }

}
