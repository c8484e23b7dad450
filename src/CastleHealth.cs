/*
 * Keeps castle health in one static counter, so every CastleHealth instance reads and lowers the
 * same value, and each Awake resets it to 200. Player_Weapon triggers take 5 and FireBall_P
 * triggers take 10. Update clamps the counter at zero and, on an object tagged Castle, sets
 * GameManager's IsWictory once.
 */
using UnityEngine;
using UnityEngine.UI;

public class CastleHealth : MonoBehaviour
{
    [Header("====String====")]
    public string tag;
    [Header("====int====")]
    public static float CastleHealthCounter_AI = 200;
    [Header("====image====")]
    public Image CastleHealthImage;
    public bool MinusHealth;
    [Header("====ContactPoint====")]
    public Vector3 tmpContactPoint;
    public Vector3 tmpDirection;
    public Transform Mytrans;
    public GameObject Effect;
    public bool Win = true;
    private void Awake()
    {
        Mytrans = transform;
        CastleHealthCounter_AI = 200;
    }


    private void Update()
    {
        // Clamping runs before the victory test, so a hit that overshoots still reads exactly 0 in
        // the same frame. For example, 3 minus 5 gives -2, which is clamped to 0.
        if (CastleHealthCounter_AI < 0)
        {
            CastleHealthCounter_AI = 0;
            CastleHealthImage.fillAmount = 0;
        }
        if (gameObject.tag == "Castle" && CastleHealthCounter_AI == 0 && Win)
        {
            GameManager.GMInstance.IsWictory = true;
            // Clearing Win stops IsWictory from being set again on later frames.
            Win = false;
        }
        if (MinusHealth)
        {
            CastleHealthCounter_AI -= 1;
            // The counter is a float, so this divides without truncating: 195 / 200 gives a fill
            // of 0.975.
            CastleHealthImage.fillAmount = CastleHealthCounter_AI / 200;
            MinusHealth = false;
        }

    }

    public void OnTriggerEnter(Collider C)
    {
        if (C.gameObject.tag == "Player_Weapon")
        {
            // The hit clip is skipped while a1 is already playing, so rapid hits don't stack the
            // sound.
            if (!GameManager.GMInstance.a1.isPlaying)
            {
                GameManager.GMInstance.a1.PlayOneShot(GameManager.GMInstance.CastleHit);
            }
            CastleHealthCounter_AI -= 5;
            CastleHealthImage.fillAmount = CastleHealthCounter_AI / 200;
        }
        else if (C.gameObject.tag == "FireBall_P")
        {
            if (!GameManager.GMInstance.a1.isPlaying)
            {
                GameManager.GMInstance.a1.PlayOneShot(GameManager.GMInstance.CastleHit);
            }
            CastleHealthCounter_AI -= 10;
            CastleHealthImage.fillAmount = CastleHealthCounter_AI / 200;
        }

    }


}
