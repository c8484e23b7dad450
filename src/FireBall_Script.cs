/*
 * Pushes the object forward with a force of 5000 on its first frame. On any trigger contact,
 * whatever the tag, it spawns Expo_Effect at its pose and removes itself.
 */
using UnityEngine;

public class FireBall_Script : MonoBehaviour
{
    public GameObject Expo_Effect;
    void Start()
    {
        gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 5000);
    }



    public void OnTriggerEnter(Collider C)
    {
        if (C.gameObject.tag == "Enemy")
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
