using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The use counter on a card's first child: how many more units the card may send, shown in the
/// Text under it.
/// </summary>
public class ActiveCard : MonoBehaviour
{
    public int CardCounter;

    public void UpdateCardCount()
    {
        GetComponentInChildren<Text>().text = CardCounter.ToString();
    }
}
