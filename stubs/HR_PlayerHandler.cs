// Stand-in for the racing kit's player car handler, outside code that can't be had here: it drives
// its object forward (local z) at speed units a second.
using UnityEngine;

public class HR_PlayerHandler : MonoBehaviour
{
    public float speed;

    void Update()
    {
        transform.Translate(new Vector3(0, 0, speed * Time.deltaTime));
    }
}
