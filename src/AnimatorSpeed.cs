/*
 * Each frame copies the speed field into the target Animator's Speed float parameter.
 */
using UnityEngine;

public class AnimatorSpeed : MonoBehaviour {

    public Animator target;
    public float speed;

    private void Update()
    {
        target.SetFloat("Speed", speed);
    }

    public AnimatorSpeed()
    {
    }

    private void Start()
    {
    }

}
