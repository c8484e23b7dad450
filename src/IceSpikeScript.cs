/*
 * Spawns the Effect prefab on a collider tagged SwordPlayer or FireBall_Player that enters this
 * trigger, and sets i to 1 to record the hit.
 */
using UnityEngine;

public class IceSpikeScript : MonoBehaviour {
    public GameObject Effect;
    public int i = 0;
    void Start()
    {

    }
    public void OnTriggerEnter(Collider B)
    {
        if(B.gameObject.tag=="SwordPlayer")
        {
            // The effect is parented under the SkinnedMeshRenderer on the collider's first child,
            // so it follows that mesh; both tags run identical steps.
            Renderer hitTarget = B.transform.GetChild(0).GetComponent<SkinnedMeshRenderer>();
            GameObject slash = Instantiate(Effect);
            slash.transform.SetParent(hitTarget.transform);
            slash.transform.localPosition = Vector3.zero;
            slash.GetComponent<AddMaterialOnHit>().UpdateMaterial(B.transform);
            i=1;
        }
        else if(B.gameObject.tag=="FireBall_Player")
        {
            Renderer hitTarget = B.transform.GetChild(0).GetComponent<SkinnedMeshRenderer>();
            GameObject slash = Instantiate(Effect);
            slash.transform.SetParent(hitTarget.transform);
            slash.transform.localPosition = Vector3.zero;
            slash.GetComponent<AddMaterialOnHit>().UpdateMaterial(B.transform);
            i = 1;
        }
    }
}
