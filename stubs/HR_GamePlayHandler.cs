// Stand-in for the racing kit's gameplay handler, outside code that can't be had here: it registers
// itself as Instance and hands out the player's car.
using UnityEngine;

public class HR_GamePlayHandler : MonoBehaviour
{
    public static HR_GamePlayHandler Instance;

    public GameObject player;

    public GameObject getPlayer
    {
        get { return player; }
    }

    void Awake()
    {
        Instance = this;
    }
}
