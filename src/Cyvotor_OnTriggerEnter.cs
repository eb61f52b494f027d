using UnityEngine;

/// <summary>
/// Relays this object's trigger hits to onTraiggerEnter so another script can react; with no
/// handler assigned the hit is ignored.
/// </summary>
public class Cyvotor_OnTriggerEnter : MonoBehaviour
{
    public delegate void OnTriggerEnter_Delegate(Collider other);
    public OnTriggerEnter_Delegate onTraiggerEnter;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (onTraiggerEnter != null)
        {
            onTraiggerEnter(other);
        }
    }
}
