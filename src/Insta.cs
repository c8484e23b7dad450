/*
 * Instantiates Effect at this object's position and rotation every second, forever, by restarting
 * its own coroutine after each spawn.
 */
using UnityEngine;
using System.Collections;

public class Insta : MonoBehaviour {
    public GameObject Effect;
	// Use this for initialization
	void Start () {
        StartCoroutine(SpawnEverySecond());
	}

   IEnumerator SpawnEverySecond()
    {
        yield return new WaitForSeconds(1);
        Instantiate(Effect, this.transform.position, this.transform.rotation);
        StartCoroutine(SpawnEverySecond());
    }
}
