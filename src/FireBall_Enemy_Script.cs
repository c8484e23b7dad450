/*
 * Drives an enemy caster that never moves. Each frame its forward ray from RayPos only updates
 * Target, and FireBall launches a Fire_Ball at that Target. Health works as in EnemyScript:
 * triggers and the MinusHealth flag lower it, and at zero the caster leaves its lane list, spawns
 * DE, adds CharMoney and destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class FireBall_Enemy_Script : MonoBehaviour
{
    [Header("====Health====")]
    public int DeductHealth;
    public int HealthCount;
    public Image Health;
    [Header("====Boolian====")]
    public bool IsPart_1;
    public bool IsPart_2;
    public bool IsPart_3;
    public bool MinusHealth;
    [Header("====FireBall====")]
    public GameObject Fire_Ball;
    public GameObject Fire_Ball_Spawn;
    public GameObject DE;
    [Header("====Vector====")]
    public Vector3 fwd;
    public GameObject RayPos;
    public int range = 30000;
    public GameObject Target;
    public int CharMoney;
    [Header("====Sound====")]
    public AudioSource E;
    public AudioClip PlayerLoad;
    void Start()
    {
        HealthCount = 100;

        E = gameObject.GetComponent<AudioSource>();
        // A stored sound value of 0, or no stored value, leaves the source audible.
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            E.mute = false;
        }
        else
        {
            E.mute = true;
        }
        E.PlayOneShot(PlayerLoad);
    }

    // Update is called once per frame
    void Update()
    {
        fwd = this.transform.TransformDirection(Vector3.forward);
        Debug.DrawRay(RayPos.transform.position, fwd);
        if (Physics.Raycast(RayPos.transform.position, fwd, out RaycastHit hit, range))
        {
            // A miss leaves the earlier Target in place, so FireBall may aim at an object hit in a
            // previous frame.
            Target = hit.collider.gameObject;

        }


        if (MinusHealth)
        {
            // Two MinusHealth flags take the starting 100 down to 0.
            HealthCount -= 50;
            Health.fillAmount = HealthCount / 100f;
            MinusHealth = false;
        }
        // As with melee enemies, death comes once health reaches zero.
        if (HealthCount <= 0)
        {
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
            // The death effect is placed at a fixed height of 5, at the caster's x and z.
            Instantiate(DE, new Vector3(transform.position.x, 5, transform.position.z), transform.rotation);
            GameManager.GMInstance.money = GameManager.GMInstance.money + CharMoney;
            Destroy(this.gameObject);

        }

    }


    public void OnTriggerEnter(Collider C)
    {
        if (C.gameObject.tag == "Player_Weapon")
        {
            // Example: 100 minus a DeductHealth of 40 gives 60 and a fill of 0.6. Death waits for
            // the next Update.
            HealthCount -= DeductHealth;
            Health.fillAmount = HealthCount / 100f;

        }
        else if (C.gameObject.tag == "FireBall_P")
        {
            HealthCount -= 25;
            Health.fillAmount = HealthCount / 100f;

        }
    }


    public void FireBall()
    {

        var tmpballObj = Instantiate(Fire_Ball, Fire_Ball_Spawn.transform.position, Fire_Ball_Spawn.transform.rotation);

        // Only fireball objects that carry EffectSettings receive the target; others keep just the
        // spawn point's rotation.
        if (tmpballObj.GetComponent<EffectSettings>() != null)
        {
            tmpballObj.GetComponent<EffectSettings>().Target = Target;
        }


    }
}
