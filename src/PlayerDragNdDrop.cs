/*
 * Turns a dragged UI card into a unit spawned on one of three lanes. CardSelect clones the pressed
 * card onto the canvas and lowers the clone's counter. OnDragStart records where the drag began
 * and picks the unit prefab from the card's id, using the shared GameManager.GMInstance arrays.
 * OnDragEnd casts a ray from the mouse into the scene. If the card still has uses and the hit
 * collider has a lane or castle tag, it spawns that prefab on the matching lane and lowers the
 * card's counter. D later reads the IsWrong flag that OnDragEnd sets to decide whether to destroy
 * an object, and Card, Insta_Player and StartPos carry state from the earlier calls into
 * OnDragEnd, so the order of calls matters.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class PlayerDragNdDrop : MonoBehaviour
{
    /// <summary>
    /// Camera whose ScreenPointToRay turns the mouse position at drag end into the ray used to find
    /// the drop target.
    /// </summary>
    [Header("====Camera====")]
    public Camera Cam;
    /// <summary>
    /// Unit prefab to spawn on drop. OnDragStart overwrites it from the card id; if no id matches,
    /// it keeps what it held before, either the Inspector value or the last match.
    /// </summary>
    [Header("====GameObject====")]
    public GameObject Insta_Player;
    /// <summary>
    /// UI parent that CardSelect attaches each card clone to.
    /// </summary>
    public GameObject Canvas;

    /// <summary>
    /// Position of the card when the drag began; OnDragEnd moves the card back here when its
    /// counter is used up.
    /// </summary>
    [Header("====VectorPoint====")]
    public Vector3 StartPos;

    /// <summary>
    /// Latest clone made by CardSelect. Only that method assigns it, so it stays null until
    /// CardSelect has cloned a card whose counter was above zero.
    /// </summary>
    private GameObject Card;
    /// <summary>
    /// Set false after a drop that OnDragEnd handled, which lets D destroy its object, and true
    /// when the card had no uses left. A ray that hits nothing leaves it unchanged.
    /// </summary>
    [Header("====Boolian====")]
    public bool IsWrong = true;

    private void Start()
    {
    }

    /// <summary>
    /// Stores the card's start position, plays the drag sound and works out which prefab this card
    /// spawns.
    /// </summary>
    public void OnDragStart(GameObject C)
    {
        // Saved first so that OnDragEnd can snap the card back to this point.
        StartPos = C.transform.position;
        // PlayOneShot on GameManager's a1 source lets the drag sound overlap any clip already
        // playing on that source.
        GameManager.GMInstance.a1.PlayOneShot(GameManager.GMInstance.DragCard);
        
        // CardC and CharC are read as parallel arrays. The CardC entry equal to the card's id as
        // text gives an index into CharC, and that CharC string is an index into Character. For
        // example, if CardC[2] matches the id and CharC[2] is "1", Character[1] becomes the
        // prefab. The loop does not stop at a match, so with duplicate ids the last one wins.
        for (int i = 0; i < GameManager.GMInstance.CardC.Length; i++)
        {
            // cardId is turned into a string because CardC holds strings; the comparison is exact
            // text equality.
            if(GameManager.GMInstance.CardC[i] == C.GetComponent<CardId>().cardId.ToString())
            {
                // int.Parse throws a FormatException if the CharC entry is not an integer, and the
                // parsed value must be a valid index into Character.
                int num = int.Parse(GameManager.GMInstance.CharC[i]);
                Insta_Player = GameManager.GMInstance.Character[num];
            }
        }
    }

    /// <summary>
    /// Handles the drop. It casts a ray under the mouse, then uses the hit collider's tag to spawn
    /// Insta_Player on lane 1, 2 or 3 and lower the card's counter. A Part_N tag and a Castle_N tag
    /// lead to the same spawn on lane N.
    /// </summary>
    public void OnDragEnd(GameObject C)
    {
        // The drop sound plays even when the ray misses and nothing else happens.
        GameManager.GMInstance.a1.PlayOneShot(GameManager.GMInstance.DropCard);
        // Input.mousePosition is in screen pixels, which is what ScreenPointToRay expects.
        Ray ray = Cam.ScreenPointToRay(Input.mousePosition);
        // With no hit within 100000 units the method does nothing more: the card is not moved
        // back, no unit spawns and IsWrong keeps its previous value.
        if (Physics.Raycast(ray, out RaycastHit hit, 100000f))
        {
            // The counter is on the ActiveCard of the card's first child. With zero or fewer uses
            // left, the else branch at the end returns the card to StartPos instead of spawning.
            if(C.transform.GetChild(0).GetComponent<ActiveCard>().CardCounter > 0)
            {
                // Lane 1 spawns use z -41.5 and target1, lane 2 uses z 0 and target2, and lane 3
                // uses z 44 and target3. Each spawn in this method is rotated 90 degrees about Y
                // and placed at y 0, whatever the height of the hit.
                if (hit.collider.tag == "Part_1")
                {
                    // The GameManager lane flag is set as soon as the tag matches, before any
                    // spawn check runs.
                    GameManager.GMInstance.Lan_1_Player = true;
                    IsWrong = false;
                    // A drop left of Pos1.x spawns at the drop's own x, and a drop right of it is
                    // pulled back to Pos1.x - 10. For example, with Pos1.x at 20, a drop at x 5
                    // spawns at x 5 and a drop at x 35 spawns at x 10.
                    if (hit.point.x < GameManager.GMInstance.Pos1.x)
                    {
                        GameObject IP = Instantiate(Insta_Player, new Vector3(hit.point.x, 0, -41.5f), Quaternion.Euler(0, 90, 0));
                        // Only these two tags get lane setup. A SwordPlayer gets its lane 1 flag
                        // on PlayerScript, and a FireBall_Player gets target1 plus the same flag
                        // on FireBall_Player_Script. A prefab with any other tag is spawned with
                        // neither.
                        if (IP.gameObject.tag == "SwordPlayer")
                        {
                            IP.gameObject.GetComponent<PlayerScript>().Lan_1_p = true;
                        }
                        else if (IP.gameObject.tag == "FireBall_Player")
                        {
                            IP.gameObject.GetComponent<FireBall_Player_Script>().Target = GameManager.GMInstance.target1;
                            IP.gameObject.GetComponent<FireBall_Player_Script>().Lan_1_p = true;
                        }
                    }
                    else if (hit.point.x > GameManager.GMInstance.Pos1.x)
                    {
                        // Subtracting 10 keeps the spawn 10 units left of Pos1.x, however far
                        // right the drop landed.
                        GameObject IP = Instantiate(Insta_Player, new Vector3(GameManager.GMInstance.Pos1.x - 10, 0, -41.5f), Quaternion.Euler(0, 90, 0));
                        if (IP.gameObject.tag == "SwordPlayer")
                        {
                            IP.gameObject.GetComponent<PlayerScript>().Lan_1_p = true;
                        }
                        else if (IP.gameObject.tag == "FireBall_Player")
                        {
                            IP.gameObject.GetComponent<FireBall_Player_Script>().Target = GameManager.GMInstance.target1;
                            IP.gameObject.GetComponent<FireBall_Player_Script>().Lan_1_p = true;
                        }
                    }
                    else
                    {
                        // Reached only when neither strict comparison above held, which for
                        // ordinary numbers means the hit x equals Pos1.x.
                        if (hit.point.x < GameManager.GMInstance.Pos1.x)
                        {
                            if (hit.point.x > -71.5f)
                            {
                                GameObject IP = Instantiate(Insta_Player, new Vector3(-72, 0, -41.5f), Quaternion.Euler(0, 90, 0));
                                if (IP.gameObject.tag == "SwordPlayer")
                                {
                                    IP.gameObject.GetComponent<PlayerScript>().Lan_1_p = true;
                                }
                                else if (IP.gameObject.tag == "FireBall_Player")
                                {
                                    IP.gameObject.GetComponent<FireBall_Player_Script>().Target = GameManager.GMInstance.target1;
                                    IP.gameObject.GetComponent<FireBall_Player_Script>().Lan_1_p = true;
                                }
                            }
                        }
                        // Here the hit x equals Pos1.x, so a unit spawns at x 0 only when that
                        // value is positive.
                        if (hit.point.x > 0)
                        {
                            GameObject IP = Instantiate(Insta_Player, new Vector3(0, 0, -41.5f), Quaternion.Euler(0, 90, 0));
                            if (IP.gameObject.tag == "SwordPlayer")
                            {
                                IP.gameObject.GetComponent<PlayerScript>().Lan_1_p = true;
                            }
                            else if (IP.gameObject.tag == "FireBall_Player")
                            {
                                IP.gameObject.GetComponent<FireBall_Player_Script>().Target = GameManager.GMInstance.target1;
                                IP.gameObject.GetComponent<FireBall_Player_Script>().Lan_1_p = true;
                            }
                        }
                    }
                    // The counter is lowered for each matched tag, even when the equal-x case
                    // above spawned nothing. UpdateCardCount then refreshes the card's displayed
                    // count.
                    C.transform.GetChild(0).GetComponent<ActiveCard>().CardCounter -= 1;
                    C.transform.GetChild(0).GetComponent<ActiveCard>().UpdateCardCount();
                }
                else if (hit.collider.tag == "Part_2")
                {
                    // Lane 2 repeats the lane 1 rules with Pos2, z 0, target2 and the Lan_2 flags.
                    IsWrong = false;
                    GameManager.GMInstance.Lan_2_Player = true;
                    if (hit.point.x < GameManager.GMInstance.Pos2.x)
                    {

                        // With Pos2.x at 30, a drop at x 12 spawns at (12, 0, 0), while a drop at
                        // x 50 is pulled to (20, 0, 0) by the branch below.
                        GameObject IP = Instantiate(Insta_Player, new Vector3(hit.point.x, 0, 0), Quaternion.Euler(0, 90, 0));
                        if (IP.gameObject.tag == "SwordPlayer")
                        {
                            IP.gameObject.GetComponent<PlayerScript>().Lan_2_p = true;
                        }
                        else if (IP.gameObject.tag == "FireBall_Player")
                        {
                            IP.gameObject.GetComponent<FireBall_Player_Script>().Target = GameManager.GMInstance.target2;
                            IP.gameObject.GetComponent<FireBall_Player_Script>().Lan_2_p = true;
                        }
                    }
                    else if (hit.point.x > GameManager.GMInstance.Pos2.x)
                    {
                        GameObject IP = Instantiate(Insta_Player, new Vector3(GameManager.GMInstance.Pos2.x - 10, 0, 0), Quaternion.Euler(0, 90, 0));
                        if (IP.gameObject.tag == "SwordPlayer")
                        {
                            IP.gameObject.GetComponent<PlayerScript>().Lan_2_p = true;
                        }
                        else if (IP.gameObject.tag == "FireBall_Player")
                        {
                            IP.gameObject.GetComponent<FireBall_Player_Script>().Target = GameManager.GMInstance.target2;
                            IP.gameObject.GetComponent<FireBall_Player_Script>().Lan_2_p = true;
                        }
                    }
                    else
                    {
                        if (hit.point.x < GameManager.GMInstance.Pos2.x)
                        {
                            if (hit.point.x > -71.5f)
                            {
                                GameObject IP = Instantiate(Insta_Player, new Vector3(-72, 0, 0), Quaternion.Euler(0, 90, 0));
                                if (IP.gameObject.tag == "SwordPlayer")
                                {
                                    IP.gameObject.GetComponent<PlayerScript>().Lan_2_p = true;
                                }
                                else if (IP.gameObject.tag == "FireBall_Player")
                                {
                                    IP.gameObject.GetComponent<FireBall_Player_Script>().Target = GameManager.GMInstance.target2;
                                    IP.gameObject.GetComponent<FireBall_Player_Script>().Lan_2_p = true;
                                }
                            }
                        }
                        if (hit.point.x > 0)
                        {
                            // Vector3.zero is the point (0, 0, 0), which is lane 2's z with x 0.
                            GameObject IP = Instantiate(Insta_Player, Vector3.zero, Quaternion.Euler(0, 90, 0));
                            if (IP.gameObject.tag == "SwordPlayer")
                            {
                                IP.gameObject.GetComponent<PlayerScript>().Lan_2_p = true;
                            }
                            else if (IP.gameObject.tag == "FireBall_Player")
                            {
                                IP.gameObject.GetComponent<FireBall_Player_Script>().Target = GameManager.GMInstance.target2;
                                IP.gameObject.GetComponent<FireBall_Player_Script>().Lan_2_p = true;
                            }
                        }
                    }
                    C.transform.GetChild(0).GetComponent<ActiveCard>().CardCounter -= 1;
                    C.transform.GetChild(0).GetComponent<ActiveCard>().UpdateCardCount();
                }
                else if (hit.collider.tag == "Part_3")
                {
                    // Lane 3 repeats the same rules with Pos3, z 44, target3 and the Lan_3 flags.
                    IsWrong = false;
                    GameManager.GMInstance.Lan_3_Player = true;
                    if (hit.point.x < GameManager.GMInstance.Pos3.x)
                    {
                        GameObject IP = Instantiate(Insta_Player, new Vector3(hit.point.x, 0, 44), Quaternion.Euler(0, 90, 0));
                        if (IP.gameObject.tag == "SwordPlayer")
                        {
                            IP.gameObject.GetComponent<PlayerScript>().Lan_3_p = true;
                        }
                        else if (IP.gameObject.tag == "FireBall_Player")
                        {
                            IP.gameObject.GetComponent<FireBall_Player_Script>().Target = GameManager.GMInstance.target3;
                            IP.gameObject.GetComponent<FireBall_Player_Script>().Lan_3_p = true;
                        }
                    }
                    else if (hit.point.x > GameManager.GMInstance.Pos3.x)
                    {
                        // The 44f here and the 44 in the other lane 3 calls give the same z.
                        GameObject IP = Instantiate(Insta_Player, new Vector3(GameManager.GMInstance.Pos3.x - 10, 0, 44f), Quaternion.Euler(0, 90, 0));
                        if (IP.gameObject.tag == "SwordPlayer")
                        {
                            IP.gameObject.GetComponent<PlayerScript>().Lan_3_p = true;
                        }
                        else if (IP.gameObject.tag == "FireBall_Player")
                        {
                            IP.gameObject.GetComponent<FireBall_Player_Script>().Target = GameManager.GMInstance.target3;
                            IP.gameObject.GetComponent<FireBall_Player_Script>().Lan_3_p = true;
                        }
                    }
                    else
                    {
                        if (hit.point.x < GameManager.GMInstance.Pos3.x)
                        {
                            if (hit.point.x > -71.5f)
                            {
                                GameObject IP = Instantiate(Insta_Player, new Vector3(-72, 0, 44), Quaternion.Euler(0, 90, 0));
                                if (IP.gameObject.tag == "SwordPlayer")
                                {
                                    IP.gameObject.GetComponent<PlayerScript>().Lan_3_p = true;
                                }
                                else if (IP.gameObject.tag == "FireBall_Player")
                                {
                                    IP.gameObject.GetComponent<FireBall_Player_Script>().Target = GameManager.GMInstance.target3;
                                    IP.gameObject.GetComponent<FireBall_Player_Script>().Lan_3_p = true;
                                }
                            }
                        }
                        if (hit.point.x > 0)
                        {
                            GameObject IP = Instantiate(Insta_Player, new Vector3(0, 0, 44), Quaternion.Euler(0, 90, 0));
                            if (IP.gameObject.tag == "SwordPlayer")
                            {
                                IP.gameObject.GetComponent<PlayerScript>().Lan_3_p = true;
                            }
                            else if (IP.gameObject.tag == "FireBall_Player")
                            {
                                IP.gameObject.GetComponent<FireBall_Player_Script>().Target = GameManager.GMInstance.target3;
                                IP.gameObject.GetComponent<FireBall_Player_Script>().Lan_3_p = true;
                            }
                        }
                    }
                    C.transform.GetChild(0).GetComponent<ActiveCard>().CardCounter -= 1;
                    C.transform.GetChild(0).GetComponent<ActiveCard>().UpdateCardCount();
                }
                else if (hit.collider.tag == "Castle_1")
                {
                    // A drop on the Castle_1 collider is handled exactly like one on Part_1, with
                    // the same flag, the same x limit against Pos1, and the same z and target.
                    IsWrong = false;
                    GameManager.GMInstance.Lan_1_Player = true;
                    if (hit.point.x < GameManager.GMInstance.Pos1.x)
                    {
                        GameObject IP = Instantiate(Insta_Player, new Vector3(hit.point.x, 0, -41.5f), Quaternion.Euler(0, 90, 0));
                        if (IP.gameObject.tag == "SwordPlayer")
                        {
                            IP.gameObject.GetComponent<PlayerScript>().Lan_1_p = true;
                        }
                        else if (IP.gameObject.tag == "FireBall_Player")
                        {
                            IP.gameObject.GetComponent<FireBall_Player_Script>().Target = GameManager.GMInstance.target1;
                            IP.gameObject.GetComponent<FireBall_Player_Script>().Lan_1_p = true;
                        }
                    }
                    else if (hit.point.x > GameManager.GMInstance.Pos1.x)
                    {
                        GameObject IP = Instantiate(Insta_Player, new Vector3(GameManager.GMInstance.Pos1.x - 10, 0, -41.5f), Quaternion.Euler(0, 90, 0));
                        if (IP.gameObject.tag == "SwordPlayer")
                        {
                            IP.gameObject.GetComponent<PlayerScript>().Lan_1_p = true;
                        }
                        else if (IP.gameObject.tag == "FireBall_Player")
                        {
                            IP.gameObject.GetComponent<FireBall_Player_Script>().Target = GameManager.GMInstance.target1;
                            IP.gameObject.GetComponent<FireBall_Player_Script>().Lan_1_p = true;
                        }
                    }
                    else
                    {
                        if (hit.point.x < GameManager.GMInstance.Pos1.x)
                        {
                            if (hit.point.x > -71.5f)
                            {
                                GameObject IP = Instantiate(Insta_Player, new Vector3(-72, 0, -41.5f), Quaternion.Euler(0, 90, 0));
                                if (IP.gameObject.tag == "SwordPlayer")
                                {
                                    IP.gameObject.GetComponent<PlayerScript>().Lan_1_p = true;
                                }
                                else if (IP.gameObject.tag == "FireBall_Player")
                                {
                                    IP.gameObject.GetComponent<FireBall_Player_Script>().Target = GameManager.GMInstance.target1;
                                    IP.gameObject.GetComponent<FireBall_Player_Script>().Lan_1_p = true;
                                }
                            }
                        }
                        if (hit.point.x > 0)
                        {
                            GameObject IP = Instantiate(Insta_Player, new Vector3(0, 0, -41.5f), Quaternion.Euler(0, 90, 0));
                            if (IP.gameObject.tag == "SwordPlayer")
                            {
                                IP.gameObject.GetComponent<PlayerScript>().Lan_1_p = true;
                            }
                            else if (IP.gameObject.tag == "FireBall_Player")
                            {
                                IP.gameObject.GetComponent<FireBall_Player_Script>().Target = GameManager.GMInstance.target1;
                                IP.gameObject.GetComponent<FireBall_Player_Script>().Lan_1_p = true;
                            }
                        }
                    }
                    C.transform.GetChild(0).GetComponent<ActiveCard>().CardCounter -= 1;
                    C.transform.GetChild(0).GetComponent<ActiveCard>().UpdateCardCount();
                }
                else if (hit.collider.tag == "Castle_2")
                {
                    // Castle_2 follows the Part_2 handling step for step.
                    GameManager.GMInstance.Lan_2_Player = true;
                    IsWrong = false;
                    if (hit.point.x < GameManager.GMInstance.Pos2.x)
                    {
                        GameObject IP = Instantiate(Insta_Player, new Vector3(hit.point.x, 0, 0), Quaternion.Euler(0, 90, 0));
                        if (IP.gameObject.tag == "SwordPlayer")
                        {
                            IP.gameObject.GetComponent<PlayerScript>().Lan_2_p = true;
                        }
                        else if (IP.gameObject.tag == "FireBall_Player")
                        {
                            IP.gameObject.GetComponent<FireBall_Player_Script>().Target = GameManager.GMInstance.target2;
                            IP.gameObject.GetComponent<FireBall_Player_Script>().Lan_2_p = true;
                        }
                    }
                    else if (hit.point.x > GameManager.GMInstance.Pos2.x)
                    {
                        GameObject IP = Instantiate(Insta_Player, new Vector3(GameManager.GMInstance.Pos2.x - 10, 0, 0), Quaternion.Euler(0, 90, 0));
                        if (IP.gameObject.tag == "SwordPlayer")
                        {
                            IP.gameObject.GetComponent<PlayerScript>().Lan_2_p = true;
                        }
                        else if (IP.gameObject.tag == "FireBall_Player")
                        {
                            IP.gameObject.GetComponent<FireBall_Player_Script>().Target = GameManager.GMInstance.target2;
                            IP.gameObject.GetComponent<FireBall_Player_Script>().Lan_2_p = true;
                        }
                    }
                    else
                    {
                        if (hit.point.x < GameManager.GMInstance.Pos2.x)
                        {
                            if (hit.point.x > -71.5f)
                            {
                                GameObject IP = Instantiate(Insta_Player, new Vector3(-72, 0, 0), Quaternion.Euler(0, 90, 0));
                                if (IP.gameObject.tag == "SwordPlayer")
                                {
                                    IP.gameObject.GetComponent<PlayerScript>().Lan_2_p = true;
                                }
                                else if (IP.gameObject.tag == "FireBall_Player")
                                {
                                    IP.gameObject.GetComponent<FireBall_Player_Script>().Target = GameManager.GMInstance.target2;
                                    IP.gameObject.GetComponent<FireBall_Player_Script>().Lan_2_p = true;
                                }
                            }
                        }
                        if (hit.point.x > 0)
                        {
                            GameObject IP = Instantiate(Insta_Player, Vector3.zero, Quaternion.Euler(0, 90, 0));
                            if (IP.gameObject.tag == "SwordPlayer")
                            {
                                IP.gameObject.GetComponent<PlayerScript>().Lan_2_p = true;
                            }
                            else if (IP.gameObject.tag == "FireBall_Player")
                            {
                                IP.gameObject.GetComponent<FireBall_Player_Script>().Target = GameManager.GMInstance.target2;
                                IP.gameObject.GetComponent<FireBall_Player_Script>().Lan_2_p = true;
                            }
                        }
                    }
                    C.transform.GetChild(0).GetComponent<ActiveCard>().CardCounter -= 1;
                    C.transform.GetChild(0).GetComponent<ActiveCard>().UpdateCardCount();
                }
                else if (hit.collider.tag == "Castle_3")
                {
                    // Castle_3 follows the Part_3 handling step for step.
                    IsWrong = false;
                    GameManager.GMInstance.Lan_3_Player = true;
                    if (hit.point.x < GameManager.GMInstance.Pos3.x)
                    {
                        GameObject IP = Instantiate(Insta_Player, new Vector3(hit.point.x, 0, 44), Quaternion.Euler(0, 90, 0));
                        if (IP.gameObject.tag == "SwordPlayer")
                        {
                            IP.gameObject.GetComponent<PlayerScript>().Lan_3_p = true;
                        }
                        else if (IP.gameObject.tag == "FireBall_Player")
                        {
                            IP.gameObject.GetComponent<FireBall_Player_Script>().Target = GameManager.GMInstance.target3;
                            IP.gameObject.GetComponent<FireBall_Player_Script>().Lan_3_p = true;
                        }
                    }
                    else if (hit.point.x > GameManager.GMInstance.Pos3.x)
                    {
                        GameObject IP = Instantiate(Insta_Player, new Vector3(GameManager.GMInstance.Pos3.x - 10, 0, 44), Quaternion.Euler(0, 90, 0));
                        if (IP.gameObject.tag == "SwordPlayer")
                        {
                            IP.gameObject.GetComponent<PlayerScript>().Lan_3_p = true;
                        }
                        else if (IP.gameObject.tag == "FireBall_Player")
                        {
                            IP.gameObject.GetComponent<FireBall_Player_Script>().Target = GameManager.GMInstance.target3;
                            IP.gameObject.GetComponent<FireBall_Player_Script>().Lan_3_p = true;
                        }
                    }
                    else
                    {
                        if (hit.point.x < GameManager.GMInstance.Pos3.x)
                        {
                            if (hit.point.x > -71.5f)
                            {
                                GameObject IP = Instantiate(Insta_Player, new Vector3(-72, 0, 44), Quaternion.Euler(0, 90, 0));
                                if (IP.gameObject.tag == "SwordPlayer")
                                {
                                    IP.gameObject.GetComponent<PlayerScript>().Lan_3_p = true;
                                }
                                else if (IP.gameObject.tag == "FireBall_Player")
                                {
                                    IP.gameObject.GetComponent<FireBall_Player_Script>().Target = GameManager.GMInstance.target3;
                                    IP.gameObject.GetComponent<FireBall_Player_Script>().Lan_3_p = true;
                                }
                            }
                        }
                        if (hit.point.x > 0)
                        {
                            GameObject IP = Instantiate(Insta_Player, new Vector3(0, 0, 44), Quaternion.Euler(0, 90, 0));
                            if (IP.gameObject.tag == "SwordPlayer")
                            {
                                IP.gameObject.GetComponent<PlayerScript>().Lan_3_p = true;
                            }
                            else if (IP.gameObject.tag == "FireBall_Player")
                            {
                                IP.gameObject.GetComponent<FireBall_Player_Script>().Target = GameManager.GMInstance.target3;
                                IP.gameObject.GetComponent<FireBall_Player_Script>().Lan_3_p = true;
                            }
                        }
                    }
                    C.transform.GetChild(0).GetComponent<ActiveCard>().CardCounter -= 1;
                    C.transform.GetChild(0).GetComponent<ActiveCard>().UpdateCardCount();
                }
                else
                {
                    // A hit on any other collider spawns nothing and adds one back to the counter
                    // of Card, the clone from CardSelect, rather than C. Card must already have
                    // been set by CardSelect before this runs. IsWrong becomes false, so a later
                    // call to D will destroy its object.
                    Card.transform.GetChild(0).GetComponent<ActiveCard>().CardCounter += 1;
                    Card.transform.GetChild(0).GetComponent<ActiveCard>().UpdateCardCount();
                    IsWrong = false;
                }
            }
            else
            {
                // No uses left: setting IsWrong to true keeps D from destroying the object, and
                // the card snaps back to where the drag began.
                IsWrong = true;
                C.transform.position = StartPos;
            }
        }
    }

    /// <summary>
    /// Destroys G only when IsWrong is false, reading the value the latest OnDragEnd left. While
    /// IsWrong is still at its initial true, nothing is destroyed.
    /// </summary>
    public void D(GameObject G)
    {
        if(IsWrong == false)
        {
            Destroy(G);
        }
    }
    /// <summary>
    /// Clones the pressed card at its current position and rotation, but only while the original's
    /// counter is above zero. Otherwise nothing happens and Card keeps its previous value.
    /// </summary>
    public void CardSelect(GameObject C)
    {
        if(C.transform.GetChild(0).GetComponent<ActiveCard>().CardCounter > 0)
        {
            Card = Instantiate(C, C.GetComponent<RectTransform>().position, C.GetComponent<RectTransform>().rotation);
            // Instantiate adds "(Clone)" to the name, so the original name is copied back.
            Card.name = C.name;
            // SetParent keeps the world position by default, which can change the clone's scale
            // under the canvas; the scale reset below sets it back to one.
            Card.transform.SetParent(Canvas.transform);
            Card.GetComponent<RectTransform>().localScale = Vector3.one;
            // As the last sibling, the clone is drawn after the canvas's other children, so it
            // appears on top.
            Card.GetComponent<RectTransform>().SetAsLastSibling();
            // This lowers the clone's counter. The original's ActiveCard is then disabled rather
            // than changed.
            Card.transform.GetChild(0).GetComponent<ActiveCard>().CardCounter -= 1;
            Card.transform.GetChild(0).GetComponent<ActiveCard>().UpdateCardCount();
            C.transform.GetChild(0).GetComponent<ActiveCard>().enabled = false;
        }
    }

    /// <summary>
    /// Destroys whatever object is passed in, with no counter or flag checks.
    /// </summary>
    public void DragSelectCard(GameObject C)
    {
        Destroy(C);
    }

    /// <summary>
    /// Coroutine that yields one five-second WaitForSeconds, measured in scaled game time, and does
    /// nothing after it.
    /// </summary>
    IEnumerator W1()
    {
        yield return new WaitForSeconds(5f);
    }
}
