using UnityEngine;

/// <summary>
/// Enables dragging of this card only while the ActiveCard on its first child is on (the card is
/// owned) and has a count above zero.
/// </summary>
public class CardId : MonoBehaviour
{
    public int cardId;

    // Use this for initialization
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {
        // Expects at least one child holding an ActiveCard; otherwise this line throws every
        // frame.
        if (transform.GetChild(0).GetComponent<ActiveCard>().enabled && transform.GetChild(0).GetComponent<ActiveCard>().CardCounter > 0)
        {
            gameObject.GetComponent<HedgehogTeam.EasyTouch.QuickDrag>().enabled= true;
        }
        else
        {
            gameObject.GetComponent<HedgehogTeam.EasyTouch.QuickDrag>().enabled = false;
        }
    }
}
