using UnityEngine;

public class PlatformBehaviour : TriggerableBehaviour
{
    private float targetHeight;

    private float baseHeight;


    // Start is called before the first frame update
    void Start()
    {
        baseHeight = this.gameObject.transform.position.y;
        targetHeight = this.gameObject.transform.position.y;
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 pos = transform.position;
        // Easing stops once the platform is within 0.01 of the target, so Update stops writing the
        // position.
        if (Mathf.Abs(pos.y - targetHeight) > 0.01f)
        {
            pos = Vector3.Lerp(pos, new Vector3(pos.x, targetHeight, pos.z), 0.02f);
            transform.position = pos;
        }
    }

    public override void Trigger(bool on, float height)
    {
        // Off returns the platform to the height read in Start. The height argument is used only
        // when on.
        targetHeight = (on) ? height : baseHeight;
    }
}
