/*
 * Acts as a lane trigger zone identified by its tag: Part_1, Part_2 or Part_3. Objects tagged
 * Enemy or FireBall_Enemy that enter are added to that lane's GameManager list and get the
 * matching IsPart flag, which they use to leave the list when they die. Each entrant also becomes
 * the zone's latest entrant. While the lane's detect flag is on, Update copies that entrant's
 * position into the lane's GameManager position.
 */
using UnityEngine;

public class Enemy_Detect : MonoBehaviour
{
    public Vector3 Pos;
    public GameObject E1;
    public GameObject E2;
    public GameObject E3;
    public bool IsEnemyDetect;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // A lane's detect flag is cleared when any enemy marked for that lane dies, which pauses
        // these copies until another enemy enters.
        if (GameManager.GMInstance.Isdetect1 && this.gameObject.tag == "Part_1")
        {
            GameManager.GMInstance.Pos1 = E1.transform.position;
        }
        if (GameManager.GMInstance.Isdetect2 && this.gameObject.tag == "Part_2")
        {
            GameManager.GMInstance.Pos2 = E2.transform.position;
        }
        if (GameManager.GMInstance.Isdetect3 && this.gameObject.tag == "Part_3")
        {
            GameManager.GMInstance.Pos3 = E3.transform.position;
        }

    }

    /// <summary>
    /// The lane is chosen by this object's tag; an enemy that re-enters is not listed twice.
    /// </summary>
    public void OnTriggerEnter(Collider E)
    {
        if (E.gameObject.tag == "Enemy")
        {
            // A zone with any other tag ignores entrants.
            if (this.gameObject.tag == "Part_1")
            {
                GameManager.GMInstance.Isdetect1 = true;
                // The entering object must carry EnemyScript, or this line throws before the
                // object is listed.
                E.gameObject.GetComponent<EnemyScript>().IsPart_1 = true;
                // E1 holds only the most recent entrant, not every enemy in the lane.
                E1 = E.gameObject;
                if (!GameManager.GMInstance.Lan_1.Contains(E1)) GameManager.GMInstance.Lan_1.Add(E1);
            }
            else if (this.gameObject.tag == "Part_2")
            {
                GameManager.GMInstance.Isdetect2 = true;
                E.gameObject.GetComponent<EnemyScript>().IsPart_2 = true;
                E2 = E.gameObject;
                if (!GameManager.GMInstance.Lan_2.Contains(E2)) GameManager.GMInstance.Lan_2.Add(E2);
            }
            else if (this.gameObject.tag == "Part_3")
            {
                GameManager.GMInstance.Isdetect3 = true;
                E.gameObject.GetComponent<EnemyScript>().IsPart_3 = true;
                E3 = E.gameObject;
                if (!GameManager.GMInstance.Lan_3.Contains(E3)) GameManager.GMInstance.Lan_3.Add(E3);
            }
        }
        else if (E.gameObject.tag == "FireBall_Enemy")
        {
            if (this.gameObject.tag == "Part_1")
            {
                GameManager.GMInstance.Isdetect1 = true;
                // Objects tagged FireBall_Enemy must carry FireBall_Enemy_Script instead of
                // EnemyScript.
                E.gameObject.GetComponent<FireBall_Enemy_Script>().IsPart_1 = true;
                E1 = E.gameObject;
                if (!GameManager.GMInstance.Lan_1.Contains(E1)) GameManager.GMInstance.Lan_1.Add(E1);
            }
            else if (this.gameObject.tag == "Part_2")
            {
                GameManager.GMInstance.Isdetect2 = true;
                E.gameObject.GetComponent<FireBall_Enemy_Script>().IsPart_2 = true;
                E2 = E.gameObject;
                if (!GameManager.GMInstance.Lan_2.Contains(E2)) GameManager.GMInstance.Lan_2.Add(E2);
            }
            else if (this.gameObject.tag == "Part_3")
            {
                GameManager.GMInstance.Isdetect3 = true;
                E.gameObject.GetComponent<FireBall_Enemy_Script>().IsPart_3 = true;
                E3 = E.gameObject;
                if (!GameManager.GMInstance.Lan_3.Contains(E3)) GameManager.GMInstance.Lan_3.Add(E3);
            }
        }
    }

}
