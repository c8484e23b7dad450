using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tracks castle health in one static counter that starts at 200 and drops when AI_Weapon or
/// FireBall_E objects enter the trigger. Update clamps it at 0 and, on objects tagged Castle_1,
/// Castle_2 or Castle_3, sets GameManager.GMInstance.IsDefeat once it reaches 0.
/// </summary>
public class Player_Castle_Health : MonoBehaviour {

	[Header("====int====")]
	public static int CastleHealthCounter_Player=200;
	[Header("====String====")]
	public string tag;
	[Header("====image====")]
	public Image CastleHealthImage;
	[Header("====ContactPoint====")]
	public  Vector3 tmpContactPoint;
	public Vector3 tmpDirection;
	public Transform Mytrans;
	public GameObject Effect;

	// Use this for initialization
	void Start () {
		Mytrans = transform;
		CastleHealthCounter_Player = 200;
	
	}
	
	// Update is called once per frame
	void Update () {

		// An overshoot such as 5 - 10 = -5 becomes 0 here, so the equality test below can still
		// fire.
		if (CastleHealthCounter_Player<0) {
			CastleHealthCounter_Player = 0;
			CastleHealthImage.fillAmount = 0;

		}

		if (gameObject.tag == "Castle_1" &&CastleHealthCounter_Player==0 || gameObject.tag == "Castle_2" &&CastleHealthCounter_Player==0 || gameObject.tag == "Castle_3" &&CastleHealthCounter_Player==0) {
			GameManager.GMInstance.IsDefeat = true;
		}
	
	}
	public void OnTriggerEnter(Collider C){
		if (C.gameObject.tag == "AI_Weapon") {
			// The hit sound plays only while a1 is silent, so sounds don't stack; 200 - 5 = 195
			// fills the bar to 0.975.
			if (!GameManager.GMInstance.a1.isPlaying) {
				GameManager.GMInstance.a1.PlayOneShot (GameManager.GMInstance.CastleHit);
			}
			CastleHealthCounter_Player -= 5;
			CastleHealthImage.fillAmount = CastleHealthCounter_Player/200.0f;
		}
        if (C.gameObject.tag == "FireBall_E")
        {
            if (!GameManager.GMInstance.a1.isPlaying)
            {
                GameManager.GMInstance.a1.PlayOneShot(GameManager.GMInstance.CastleHit);
            }
            // A fireball costs double a weapon hit: 200 becomes 190, a fill of 0.95.
            CastleHealthCounter_Player -= 10;
            CastleHealthImage.fillAmount = CastleHealthCounter_Player / 200.0f;
        }
    }
}
