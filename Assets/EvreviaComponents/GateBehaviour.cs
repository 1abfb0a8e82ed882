using UnityEngine;

public class GateBehaviour : TriggerableBehaviour
{
    private bool opening = false;
    public Vector3 openPos;
    
    private Vector3 closedPos;

    // Start is called before the first frame update
    void Start()
    {
        closedPos = this.gameObject.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (opening)
        {
            Vector3 pos = transform.position;
            // Each frame the gate moves 2% of the remaining distance, so it slows near openPos.
            // For example, 0 to 5 gives 0.1 after one frame.
            pos = Vector3.Lerp(pos, (opening) ? openPos : closedPos, 0.02f);
            transform.position = pos;
        }
    }

    public override void Trigger(bool on, float height)
    {
        opening = on;
    }

}
