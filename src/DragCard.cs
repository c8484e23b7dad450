using UnityEngine;
using UnityEngine.UI;

public class DragCard : MonoBehaviour
{
    public Camera Camera1;
    public static bool Insta = true;
    public GameObject I;
    public GameObject Canvas;
    int i;
    private void Start()
    {

    }

    private void Update()
    {

        if (Input.GetKey(KeyCode.Mouse0))
        {
            Ray ray = Camera1.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, 1000000))
            {
                if (hit.collider.tag == "Player" && DragCard.Insta)
                {
                    GameObject tmpCard = Instantiate(I, GetComponent<RectTransform>().position, GetComponent<RectTransform>().rotation);
                    tmpCard.transform.SetParent(Canvas.transform);
                    tmpCard.GetComponent<Image>().sprite = Play.PlayInstance.CharImage[Play.PlayInstance.tmpSelectedCar];
                    // Insta is static, so this blocks further copies from every DragCard until
                    // other code sets it back to true.
                    DragCard.Insta = false;
                }
            }
        }
    }
}
