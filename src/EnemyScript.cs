/*
 * Drives one enemy unit. Each frame it casts a ray forward from RayPos, stores what it hits as
 * Target, and either advances or sets the Attack animator flag, depending on the hit's tag and
 * distance. Triggers and the MinusHealth flag lower a health value that starts at 100. When health
 * runs out, the unit leaves its GameManager lane list, spawns DE, adds CharMoney to
 * GameManager.money and destroys itself. ThrowArrow spawns an Arrow aimed at the current Target.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EnemyScript : MonoBehaviour
{
    [Header("====Vector====")]
    public Vector3 fwd;
    [Header("====Object====")]
    public GameObject RayPos;
    public GameObject DE;
    public int range = 30000;
    [Header("====float====")]
    public float MinDIst;
    public float TargetMinDist;
    public int DeductHealth;
    public int HealthCount;
    [Header("====Image====")]
    public Image Health;
    [Header("====Boolian====")]
    public bool IsPart_1;
    public bool IsPart_2;
    public bool IsPart_3;
    public bool MinusHealth;
    public bool isArcher;
    [Header("====Archer====")]
    public GameObject Arrow;
    public GameObject ArrowSpawn;
    public GameObject Target;
    public int CharMoney;
    [Header("====Sound====")]
    public AudioSource E;
    public AudioClip PlayerLoad;
    void Start()
    {
        
            E = gameObject.GetComponent<AudioSource>();
            // A missing sound key reads as 0, so the unit is audible unless a non-zero value is
            // stored.
            if (PlayerPrefs.GetInt("sound") == 0)
            {
                E.mute = false;
            }
            else
            {
                E.mute = true;
            }
            E.PlayOneShot(PlayerLoad);
        
        HealthCount = 100;
   

    }

    // Update is called once per frame
    void Update()
    {
        fwd = transform.TransformDirection(Vector3.forward);
        Debug.DrawRay(RayPos.transform.position, fwd);
        // If the ray hits nothing, the unit neither moves nor changes its Attack flag this frame.
        if (Physics.Raycast(RayPos.transform.position, fwd, out RaycastHit hit, range))
        {
            Target = hit.collider.gameObject;
            if (hit.collider.tag == "SwordPlayer")
            {
                Target = hit.collider.gameObject;
                // Within TargetMinDist the unit stops and attacks. Farther out, it advances at 7
                // units per second, scaled by frame time, and clears the attack flag.
                if (Vector3.Distance(transform.position, hit.collider.transform.position) <= TargetMinDist)
                {
                    gameObject.GetComponent<Animator>().SetBool("Attack", true);
                }
                else
                {
          
                    this.transform.Translate(Vector3.forward * 7 * Time.deltaTime);
                    gameObject.GetComponent<Animator>().SetBool("Attack", false);
                }
            }
            else if (hit.collider.tag == "FireBall_Player")
            {
                Target = hit.collider.gameObject;
                if (Vector3.Distance(transform.position, hit.collider.transform.position) <= TargetMinDist)
                {
                    gameObject.GetComponent<Animator>().SetBool("Attack", true);
                }
                else
                {
                    // Against a FireBall_Player the approach is slower, at 5 units per second.
                    this.transform.Translate(Vector3.forward * 5 * Time.deltaTime);
                    gameObject.GetComponent<Animator>().SetBool("Attack", false);
                }
            }
            else if (hit.collider.tag == "Castle_1" || hit.collider.tag == "Castle_2" || hit.collider.tag == "Castle_3")
            {
                Target = hit.collider.gameObject;
                // Castles use the separate MinDIst range, so the stopping distance can differ from
                // the one used against player units.
                if (Vector3.Distance(transform.position, hit.collider.transform.position) <= MinDIst)
                {
                    gameObject.GetComponent<Animator>().SetBool("Attack", true);
                }
                else
                {

                    
                    this.transform.Translate(Vector3.forward * 7 * Time.deltaTime);
                    gameObject.GetComponent<Animator>().SetBool("Attack", false);
                }
            }
            else
            {
                Target = hit.collider.gameObject;
                // Archers hold position on other hits. ThrowArrow sets isArcher, so a unit stops
                // advancing here once it has thrown an arrow.
                if (!isArcher)
                {
                    this.transform.Translate(Vector3.forward * 7 * Time.deltaTime);
                    gameObject.GetComponent<Animator>().SetBool("Attack", false);
                }
                
            }
        }

        if (MinusHealth)
        {
            // A flagged hit takes 50 of the 100 starting health, so two such hits kill it.
            HealthCount -= 50;
            Health.fillAmount = HealthCount / 100f;
            MinusHealth = false;
        }
        // Death comes once health reaches zero.
        if(HealthCount <=0)
        {
            // Only the first IsPart flag that Enemy_Detect set is handled. Removing the unit from
            // its lane list takes it out of FireBall_Player_Script's nearest-enemy scan.
            HealthCount = 0;
            GameManager.GMInstance.IsSpawn = true;
            if (IsPart_1)
            {
                GameManager.GMInstance.Isdetect1 = false;
                GameManager.GMInstance.Lan_1.Remove(gameObject);
            }
            else if (IsPart_2)
            {
                GameManager.GMInstance.Isdetect2 = false;
                GameManager.GMInstance.Lan_2.Remove(gameObject);
            }
            else if (IsPart_3)
            {
                GameManager.GMInstance.Isdetect3 = false;
                GameManager.GMInstance.Lan_3.Remove(gameObject);
            }
            // The death effect spawns at RayPos, and the kill reward is added before the unit is
            // removed.
            Instantiate(DE, RayPos.transform.position, RayPos.transform.rotation);
            GameManager.GMInstance.money = GameManager.GMInstance.money + CharMoney;
            Destroy(this.gameObject);
            
        }

    }
   

    public void OnTriggerEnter(Collider C)
    {
        if (C.gameObject.tag == "Player_Weapon")
        {
            // Trigger damage lands at once, but death is handled in the next Update. Example: 100
            // minus a FireBall_P's 25 gives 75, shown as a fill of 0.75; the f suffix stops the
            // division from truncating to 0.
            HealthCount -= DeductHealth;
            Health.fillAmount = HealthCount / 100f;


        }
        else if (C.gameObject.tag == "FireBall_P")
        {
            HealthCount -= 25;
            Health.fillAmount = HealthCount / 100f;


        }
    }
    public void ThrowArrow()
    {
        isArcher = true;

        // The arrow gets the current Target before its own Start runs, which is where it turns to
        // face it.
        var tmpArr = Instantiate(Arrow, ArrowSpawn.transform.position, ArrowSpawn.transform.rotation);
        tmpArr.GetComponent<Arrow>().Target = Target;

    }
}
