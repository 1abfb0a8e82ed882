using UnityEngine;

public abstract class TriggerableBehaviour : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
    /// <summary>
    /// The default does nothing, so a subclass that doesn't override this ignores triggers.
    /// </summary>
    public virtual void Trigger(bool on, float height)
    {}
}
