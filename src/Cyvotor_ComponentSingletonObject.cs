/*
 * Keeps one static component per T: each Awake overwrites it with the awakening component,
 * instance casts it to T, and Show and Hide toggle that registered object's GameObject rather than
 * their own.
 */
using UnityEngine;

public class Cyvotor_ComponentSingletonObject<T> : MonoBehaviour where T : MonoBehaviour
{
    private static bool applicationIsQuitting = false;

    static MonoBehaviour _instance = null;

    public static T instance
    {
        get
        {
            return (T)_instance;
        }
    }

    void Awake()
    {
        SetInstance(this);
    }

    public void SetInstance(MonoBehaviour setI)
    {
        _instance = setI;
    }

    public virtual void Show()
    {
        _instance.gameObject.SetActive(true);
    }

    public virtual void Hide()
    {
        _instance.gameObject.SetActive(false);
    }
}
