// Stand-ins for the effects asset's EffectSettings and AddMaterialOnHit.
using UnityEngine;

/// <summary>
/// Carries its effect toward Target each frame at speed; the effect ends on arrival, or when it
/// has no target left.
/// </summary>
public class EffectSettings : MonoBehaviour
{
    public GameObject Target;
    public float speed = 40;

    void Update()
    {
        if (Target == null)
        {
            Destroy(gameObject);
            return;
        }
        Vector3 way = Target.transform.position - transform.position;
        float step = speed * Time.deltaTime;
        if (way.magnitude <= step)
        {
            transform.position = Target.transform.position;
            Destroy(gameObject);
        }
        else
        {
            transform.position += way.normalized * step;
        }
    }
}

/// <summary>
/// Records the transform that its hit effect was laid on.
/// </summary>
public class AddMaterialOnHit : MonoBehaviour
{
    public Transform hitTarget;

    public void UpdateMaterial(Transform target)
    {
        hitTarget = target;
    }
}
