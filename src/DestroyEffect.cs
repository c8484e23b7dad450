/*
 * Removes the object it is attached to half a second after Start runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DestroyEffect : MonoBehaviour
{


    private void Start()
    {
        StartCoroutine(DestroyAfterDelay());
    }


    IEnumerator DestroyAfterDelay()
    {
        yield return new WaitForSeconds(0.5f);
        Destroy(this.gameObject);
    }

}
