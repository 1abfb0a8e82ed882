using UnityEngine;

public class ButtonBehaviour : MonoBehaviour
{
    public GameObject toTrigger;
    public GameObject Teton;
    public Collider2D Triggerer;

    private bool triggered = false;

    public float argh;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Only the assigned Triggerer collider counts, and only on its first entry.
        if (!triggered && (other == Triggerer))
        {
            // Teton drops 0.06 units just once, since triggered never resets.
            Teton.transform.position += new Vector3(0, -0.06f, 0);
            toTrigger.GetComponent<TriggerableBehaviour>().Trigger(true, argh);
            triggered = true;
        }
        
    }
}
