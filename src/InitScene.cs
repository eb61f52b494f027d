using UnityEngine;

/// <summary>
/// Ads are initialised here in the boot scene, before the main menu loads.
/// </summary>
public class InitScene : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        ADManger.inter.Init();
        Application.LoadLevel("MainMenu");
    }

    // Update is called once per frame
    void Update()
    {

    }
}
