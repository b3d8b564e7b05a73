/*
 * Moves the object back and forth along its facing direction, reversing every five seconds, while
 * firing the soldier attack trigger every 0.2 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RandomAnimation : MonoBehaviour
{
	public SoldierAnimator SoldierAnimator;
	public float waitSecond;
	private IEnumerator ReverseDirectionLoop()
	{
		while (true)
		{
			// The sign flips before the first wait, so movement starts backward.
			this.speed = -this.speed;
			yield return new WaitForSeconds(5f);
		}
	}
	private IEnumerator AttackLoop()
	{
		while (true)
		{
			yield return new WaitForSeconds(0.2f);
			SoldierAnimator.StartAttackTrigger();
		}
	}
	public float speed = 20f;
	private void Start()
	{
		// The integer overload excludes its maximum, so speed is 1 or 2.
		this.speed = Random.Range(1, 3);
		this.waitSecond = Random.Range(2, 5);
		base.StartCoroutine(this.ReverseDirectionLoop());
		base.StartCoroutine(this.AttackLoop());
	}
	private void Update()
	{
		base.transform.position += base.transform.forward * Time.deltaTime * this.speed;
	}
}
