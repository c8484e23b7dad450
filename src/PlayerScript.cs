/*
 * Drives one player unit: it holds the unit at its spawn height, picks a target from a GameManager
 * list or a forward raycast, walks or attacks depending on distance, and dies when health runs
 * out. Start reads the sound setting and a per-level stop distance from GameManager.GMInstance,
 * which must already exist. Each Update first picks a target by the Lan_* flag, then any raycast
 * hit replaces it, so the ray result wins whenever something is hit. OnTriggerEnter lowers
 * HealthCount and the health bar, and the next Update handles death.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerScript : MonoBehaviour {

	

	[Header("====Object====")]
	public GameObject  RayPos;
	[Header("====Vector====")]
	 public Vector3 fwd;
	[Header("====Float====")]
	public float MinDIst;
	/// <summary>
	/// At or under this distance, Enemy and FireBall_Enemy hits and the nearest listed object count
	/// as in reach.
	/// </summary>
	public float AttackMinDist;
	public int range = 50;
	public int DeductHealth;	
	public  int HealthCount;
	public bool IsD = true;
	[Header("====Boolian====")]
	public bool Lan_1_p;
	public bool Lan_2_p;
	public bool Lan_3_p;
	public bool IsArcher;
	[Header("====Image====")]
	public Image Health;
	[Header("====Archer====")]
	public GameObject Arrow;
	public GameObject ArrowSpawn;
	public GameObject DE;
	public GameObject Target;
	public GameObject NearEnemy;
    /// <summary>
    /// Only its y is used, to pin the unit's height every frame.
    /// </summary>
    public Vector3 StartPos;
	[Header("====Sound====")]
	public AudioSource P;
	public AudioClip PlayerLoad;

	// Use this for initialization
	void Start () {
		HealthCount = 100;
		StartPos = transform.position;
		P = gameObject.GetComponent<AudioSource> ();
		// A stored value of 0, which is also what GetInt returns for a missing key, means sound
		// on; any other value mutes.
		if (PlayerPrefs.GetInt ("sound") == 0) {
			P.mute = false;
		}
		
		else {
			P.mute = true;
		}
				P.PlayOneShot (PlayerLoad);
		// The loop acts only when i equals LevelNo, so MinDIst is read once from
		// CharMinDIst[LevelNo] if that index is valid and left unchanged otherwise; archers keep
		// their own value.
		for (int i = 0; i < GameManager.GMInstance.CharMinDIst.Length; i++) {
			if (i == GameManager.GMInstance.LevelNo &&!IsArcher) {
				
				if (Lan_1_p) {
					MinDIst = GameManager.GMInstance.CharMinDIst [GameManager.GMInstance.LevelNo];
				}
				else if (Lan_2_p) {
					MinDIst = GameManager.GMInstance.CharMinDIst [GameManager.GMInstance.LevelNo];
				}
				else if (Lan_3_p) {
					MinDIst = GameManager.GMInstance.CharMinDIst [GameManager.GMInstance.LevelNo];
				}
			}
		}
		
	}
	
	// Update is called once per frame
	void Update () {
        // Resetting y stops forward moves along a tilted facing, after LookAt, from changing
        // height.
        transform.position = new Vector3(transform.position.x, StartPos.y, transform.position.z);

        if (Lan_1_p) {
			// Starting at Infinity lets the first object always win; distances 12, 5 and 9 pick
			// the object at 5.
			GameObject nearest = null;
			float distance = Mathf.Infinity;
			Vector3 position = transform.position;
			foreach (GameObject  go in GameManager.GMInstance.Lan_1) {
				float curDistance = Vector3.Distance(go.transform.position, position);
				if (curDistance < distance) {
					nearest = go;
					distance = curDistance;
				}
			}
			NearEnemy = nearest;
			// A found object becomes Target only within AttackMinDist and otherwise Target keeps
			// its old value; only an empty list falls back to target1.
			if (NearEnemy != null) {
				if (Vector3.Distance (transform.position, NearEnemy.transform.position) <= AttackMinDist) {
					Target = NearEnemy;
					transform.LookAt (Target.transform);
				}
			}


			else {
				Target = GameManager.GMInstance.target1;
			}
		}


		else if (Lan_2_p) {
			GameObject nearest = null;
			float distance = Mathf.Infinity;
			Vector3 position = transform.position;
			foreach (GameObject  go in GameManager.GMInstance.Lan_2) {
				float curDistance = Vector3.Distance(go.transform.position, position);
				if (curDistance < distance) {
					nearest = go;
					distance = curDistance;
				}
			}
			NearEnemy = nearest;
			if (NearEnemy != null) {
				if (Vector3.Distance (transform.position, NearEnemy.transform.position) <= AttackMinDist) {
					Target = NearEnemy;
					transform.LookAt (Target.transform);
				}
			}
			else {
				Target = GameManager.GMInstance.target2;
			}
		}

		else if (Lan_3_p) {
			GameObject nearest = null;
			float distance = Mathf.Infinity;
			Vector3 position = transform.position;
			foreach (GameObject  go in GameManager.GMInstance.Lan_3) {
				float curDistance = Vector3.Distance(go.transform.position, position);
				if (curDistance < distance) {
					nearest = go;
					distance = curDistance;
				}
			}
			NearEnemy = nearest;
			if (NearEnemy != null) {
				if (Vector3.Distance (transform.position, NearEnemy.transform.position) <= AttackMinDist) {
					Target = NearEnemy;
					transform.LookAt (Target.transform);
				}
			}
			else {
				Target = GameManager.GMInstance.target3;
			}
		}

		

		// The 50 only sets the length of the debug line; the ray itself is capped by range.
		fwd = transform.forward *50;
		Debug.DrawRay (RayPos.transform.position, fwd);
		RaycastHit hit;	
		if(Physics.Raycast (RayPos.transform.position, fwd, out hit,  range))
		{
			// Any hit replaces the target chosen above, whatever its tag.
			Target = hit.collider.gameObject;
			// Out of reach, the unit walks forward at 10 units per second with Attack off and
			// keeps facing the hit object.
			if (hit.collider.tag == "Enemy") {
				if (Vector3.Distance (transform.position, hit.collider.transform.position) <= AttackMinDist) {

					gameObject.GetComponent<Animator> ().SetBool ("Attack", true);
                }
                else {
                    
                    transform.Translate(Vector3.forward * 10 * Time.deltaTime);
                    gameObject.GetComponent<Animator>().SetBool("Attack", false);
                    Target = hit.collider.gameObject;
                    if (Target != null)
                    {
                        transform.LookAt(Target.transform);
                    }
                }
			}
            else if (hit.collider.tag == "Castle")
            {
                // Castles use MinDIst, not AttackMinDist, as the stop distance.
                if (Vector3.Distance(transform.position, hit.collider.transform.position) <= MinDIst)
                {

                    gameObject.GetComponent<Animator>().SetBool("Attack", true);


                    Target = hit.collider.gameObject;
                }
                else
                {
                    transform.Translate(Vector3.forward * 10 * Time.deltaTime);
                    gameObject.GetComponent<Animator>().SetBool("Attack", false);
                    Target = hit.collider.gameObject;
                }
            }
            else if (hit.collider.tag == "FireBall_Enemy")
            {
                if (Vector3.Distance(transform.position, hit.collider.transform.position) <= AttackMinDist)
                {

                    gameObject.GetComponent<Animator>().SetBool("Attack", true);
                }
                else {
                    
                    transform.Translate(Vector3.forward * 10 * Time.deltaTime);
                    gameObject.GetComponent<Animator>().SetBool("Attack", false);
                    Target = hit.collider.gameObject;
                    if (Target != null)
                    {
                        transform.LookAt(Target.transform);
                    }
                }
            }
            else {
                // Other tags make a non-archer keep walking; an archer stands still and keeps its
                // current Attack state.
                if (!IsArcher) {
                    transform.Translate(Vector3.forward * 10 * Time.deltaTime);
                    gameObject.GetComponent<Animator>().SetBool("Attack", false);
                }
             }
            
           
            // These tags reach the branch above, so a non-archer keeps walking while being turned
            // to a y angle of 90 degrees.
            if (hit.collider.tag == "Castle_1" || hit.collider.tag == "Castle_2" || hit.collider.tag == "Castle_3")
            {
                transform.rotation = Quaternion.Euler(transform.eulerAngles.x, 90, transform.eulerAngles.z);
            }
        }
		
		// Health is clamped to 0, DE spawns at RayPos and the unit is removed; Destroy takes
		// effect after the current frame.
		if (HealthCount<=0) {
			HealthCount =0;		
			Instantiate (DE, RayPos.transform.position, RayPos.transform.rotation);
			Destroy (gameObject);

		}

		}

	/// <summary>
	/// With DeductHealth 10, full health 100 drops to 90 and the bar fills to 0.9; a FireBall_E hit
	/// always costs 25.
	/// </summary>
	public void OnTriggerEnter(Collider C){
		if (C.gameObject.tag == "AI_Weapon") {
			HealthCount -= DeductHealth;
			Health.fillAmount = HealthCount / 100.0f;
		}
        if (C.gameObject.tag == "FireBall_E")
        {
            HealthCount -= 25;
            Health.fillAmount = HealthCount / 100.0f;
        }
    }

	/// <summary>
	/// Sets IsArcher, which stops the fallback walk in Update, then spawns Arrow at ArrowSpawn
	/// aimed at Target; Target must be set, since its transform is read.
	/// </summary>
	public void ThrowArrow(){
		IsArcher = true;

		GameObject A = Instantiate (Arrow, ArrowSpawn.transform.position, ArrowSpawn.transform.rotation);
		A.GetComponent<Arrow> ().Target = Target;
		A.transform.LookAt (Target.transform);
    }

}
