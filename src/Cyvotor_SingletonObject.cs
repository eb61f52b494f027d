/*
 * Holds one static T per closed type, set only through SetInstance; instance stays null until
 * something calls it.
 */
using UnityEngine;

public class Cyvotor_SingletonObject<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;
    private static bool applicationIsQuitting = false;

    public static T instance
    {
        get
        {
            return _instance;
        }
    }

    public void SetInstance(T setI)
    {
        _instance = setI;
    }
}
