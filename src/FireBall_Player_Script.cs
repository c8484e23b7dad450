/*
 * Drives a player fireball caster assigned to a lane by Lan_1_p, Lan_2_p or Lan_3_p. Each frame it
 * checks for death first, then takes Target from a layer-masked forward ray. It then overrides
 * that Target with the nearest enemy in its GameManager lane list when that enemy is within
 * AttackMinDist, or with the lane's fallback target when the list is empty. FireBall launches a
 * Fire_Ball turned toward Target. AI_Weapon and FireBall_E triggers lower its health.
 */
using UnityEngine;
using UnityEngine.UI;

public class FireBall_Player_Script : MonoBehaviour
{
    [Header("====Health====")]
    public int DeductHealth;
    public int HealthCount;
    public Image Health;
    [Header("====FireBall====")]
    public GameObject Fire_Ball;
    public GameObject Fire_Ball_Spawn;
    [Header("====Boolian====")]
    public bool Lan_1_p;
    public bool Lan_2_p;
    public bool Lan_3_p;
    public GameObject Target;
    public GameObject DE;
    public GameObject NearEnemy;
    public float AttackMinDist;
    [Header("====Sound====")]
    public AudioSource P;
    public AudioClip PlayerLoad;
    [Header("====Vector====")]
    public Vector3 fwd;
    public GameObject RayPos;
    public LayerMask Layer;
    public int range = 30000;

    // Use this for initialization
    void Start()
    {

        HealthCount = 100;
        P = gameObject.GetComponent<AudioSource>();
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            P.mute = false;
        }
        else
        {
            P.mute = true;
        }
        P.PlayOneShot(PlayerLoad);
    }

    // Update is called once per frame
    void Update()
    {

     
        // Destroy takes effect at the end of the frame, so the targeting code below still runs
        // once on the frame of death.
        if (HealthCount <= 0)
        {
            HealthCount = 0;
            Instantiate(DE, new Vector3(transform.position.x, 5, transform.position.z), transform.rotation);
            Destroy(this.gameObject);

        }
        fwd = this.transform.TransformDirection(Vector3.forward);
        Debug.DrawRay(RayPos.transform.position, fwd);
        if (Physics.Raycast(RayPos.transform.position, fwd, out RaycastHit hit, range,Layer))
        {
            if (hit.collider.tag == "Enemy" || hit.collider.tag == "FireBall_Enemy")
            {
                // For enemies the target is the hit object's second child, so those objects need
                // at least two children or GetChild throws.
                Target = hit.collider.transform.GetChild(1).gameObject;
            }
            else
            {
                Target = hit.collider.gameObject;
            }
        }
        // Only the first true lane flag is used; with none set, the ray's target stands.
        if (Lan_1_p)
        {
            GameObject closestTarget = null;
            float distance = Mathf.Infinity;
            Vector3 position = transform.position;
            // Linear scan for the closest entry. Example: enemies at distances 12 and 20 give the
            // one at 12. With AttackMinDist 15 it becomes Target and the caster faces it; with
            // AttackMinDist 10 the ray's target stays and the caster does not turn.
            foreach (GameObject T in GameManager.GMInstance.Lan_1)
            {
                float dif = Vector3.Distance(T.transform.position, position);
                if (dif < distance)
                {
                    closestTarget = T;
                    distance = dif;
                }
            }
            NearEnemy = closestTarget;
            // An empty lane list leaves NearEnemy null and falls through to the lane's fallback
            // target.
            if (NearEnemy != null)
            {
                if (Vector3.Distance(transform.position, NearEnemy.transform.position) <= AttackMinDist)
                {
                    Target = NearEnemy;
                    transform.LookAt(Target.transform);
                }
            }
            else
            {
                // target1 may be unset, so the caster turns only when it exists.
                Target = GameManager.GMInstance.target1;
                if (Target != null)
                {
                    transform.LookAt(Target.transform);
                }
            }

        }
        else if (Lan_2_p)
        {
            GameObject closestTarget = null;
            float distance = Mathf.Infinity;
            Vector3 position = transform.position;
            // Same selection as lane 1, using Lan_2 and target2.
            foreach (GameObject T in GameManager.GMInstance.Lan_2)
            {
                float dif = Vector3.Distance(T.transform.position, position);
                if (dif < distance)
                {
                    closestTarget = T;
                    distance = dif;
                }
            }
            NearEnemy = closestTarget;
            if (NearEnemy != null)
            {
                if (Vector3.Distance(transform.position, NearEnemy.transform.position) <= AttackMinDist)
                {
                    Target = NearEnemy;
                    transform.LookAt(Target.transform);
                }
            }
            else
            {
                Target = GameManager.GMInstance.target2;
                if (Target != null)
                {
                    transform.LookAt(Target.transform);
                }
            }
        }
        else if (Lan_3_p)
        {
            GameObject closestTarget = null;
            float distance = Mathf.Infinity;
            Vector3 position = transform.position;
            // Same selection, using Lan_3 and target3.
            foreach (GameObject T in GameManager.GMInstance.Lan_3)
            {
                float dif = Vector3.Distance(T.transform.position, position);
                if (dif < distance)
                {
                    closestTarget = T;
                    distance = dif;
                }
            }
            NearEnemy = closestTarget;
            if (NearEnemy != null)
            {
                if (Vector3.Distance(transform.position, NearEnemy.transform.position) <= AttackMinDist)
                {
                    Target = NearEnemy;
                    transform.LookAt(Target.transform);
                }
            }
            else
            {
                Target = GameManager.GMInstance.target3;
                if (Target != null)
                {
                    transform.LookAt(Target.transform);
                }
            }
        }
    }


    public void OnTriggerEnter(Collider C)
    {
        if (C.gameObject.tag == "AI_Weapon")
        {
            // Health drops by DeductHealth here, or by 25 for FireBall_E, and death is handled at
            // the top of the next Update. Example: 100 minus 25 gives 75, shown as 0.75.
            HealthCount -= DeductHealth;
            Health.fillAmount = HealthCount / 100f;

        }
        else if (C.gameObject.tag == "FireBall_E")
        {
            HealthCount -= 25;
            Health.fillAmount = HealthCount / 100f;

        }
    }


    public void FireBall()
    {

        var tmpballObj = Instantiate(Fire_Ball, Fire_Ball_Spawn.transform.position, Fire_Ball_Spawn.transform.rotation);
        // Target must be set by now or LookAt throws; it holds the value left by the latest
        // Update.
        tmpballObj.transform.LookAt(Target.transform);
        if (tmpballObj.GetComponent<EffectSettings>() != null)
        {
            tmpballObj.GetComponent<EffectSettings>().Target = Target;
        }


    }
}
