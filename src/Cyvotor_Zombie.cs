/*
 * Knocks a zombie away when anything enters its trigger: it plays the child Animator's death
 * state, then each frame drifts it up and forward with random sideways jitter while spinning about
 * X at 180 degrees per second.
 */
using UnityEngine;

public class Cyvotor_Zombie : MonoBehaviour
{
    Animator animator;
    bool isHit = false;
    // Use this for initialization
    void Start()
    {
        animator = GetComponentInChildren<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (isHit)
        {
            transform.Translate(new Vector3(Random.Range(-5f, 5f), 20f, 20f) * Time.deltaTime);
            transform.Rotate(Vector3.right * 180f * Time.deltaTime);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        Debug.Log(transform.name);
        animator.Play("death");
        isHit = true;
    }
}
