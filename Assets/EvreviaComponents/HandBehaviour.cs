using UnityEngine;

public class HandBehaviour : MonoBehaviour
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
    /// Logs every physics step of a 3D trigger overlap; 2D colliders never reach it.
    /// </summary>
    void OnTriggerStay(Collider collider)
    {
        Debug.Log("hh");
    }
}
