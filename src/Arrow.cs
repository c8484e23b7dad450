/*
 * Pushes the object forward with a force of 4000 on its first frame and turns it toward Target,
 * which EnemyScript.ThrowArrow assigns right after Instantiate and before Start runs. Any trigger
 * contact spawns Expo_Effect at the arrow's pose and removes the arrow, whatever the tag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Arrow : MonoBehaviour
{
    public GameObject Target;
    public GameObject Expo_Effect;
    public string Tag1;
    public string Tag2;

    void Start()
    {
        // The force vector is read from the facing at spawn, before LookAt turns the arrow toward
        // Target.
        gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 4000);
        transform.LookAt(Target.transform);
    }


    IEnumerator D()
    {
        yield return new WaitForSeconds(1f);
        Destroy(this.gameObject);
    }


    public void OnTriggerEnter(Collider C)
    {
        if (C.gameObject.tag == Tag1)
        {
            Instantiate(Expo_Effect, this.transform.position, this.transform.rotation);
            Destroy(this.gameObject);
        }
        else if (C.gameObject.tag == Tag2)
        {
            Instantiate(Expo_Effect, this.transform.position, this.transform.rotation);
            Destroy(this.gameObject);
        }
        else
        {
            Instantiate(Expo_Effect, this.transform.position, this.transform.rotation);
            Destroy(this.gameObject);
        }
    }

}
