/*
 * Runs a flashbang's countdown, then spawns a particle effect, stops the rigidbody and tests each
 * collider tagged "Player" within 25 units for blinding. Start shows two skinned meshes and
 * schedules FAHPDHEGEMD to hide them 2.25 seconds later. BlindIfVisible sets isBlinded on the
 * target's FlashbangEffectScript.
 */
using UnityEngine;

public class FlashBang : MonoBehaviour {

	public Collider[] ArroundNear;
	public Collider[] Arround;
	public float timeLeft;
	
	public Transform particleEffect; 

	public Rigidbody Body;

	public SkinnedMeshRenderer FlashTP;
	public SkinnedMeshRenderer FlashDw;

	void Start()
	{

		Body = GetComponent<Rigidbody>();
		
		Invoke("FAHPDHEGEMD", 2.25f);
		FlashTP.enabled = true;
		FlashDw.enabled = true;

	}
	void Update()
	{
		Physics.IgnoreLayerCollision (9, 11);

		// The starting value comes from the inspector; after detonation it resets to 2.25.
		timeLeft -= Time.deltaTime;
		
		if(timeLeft <= 0.0)
		{
			Transform boomInstance = Instantiate(particleEffect, transform.position, transform.rotation);
			
			Destroy (boomInstance.gameObject, 0.75f);
			Body.velocity = Vector3.zero;
			
			Arround = Physics.OverlapSphere (transform.position, 25f);
			
			foreach (Collider ArroundObj in Arround)
			{
				if (ArroundObj.tag == "Player")
				{
					BlindIfVisible(ArroundObj.gameObject);
				}
				// This runs once per overlapped collider, scheduling removal 1.1 seconds later,
				// after the 0.75-second effect.
				Destroy (gameObject, 1.1f);
			}
			timeLeft = 2.25f;
		}
	}
	
	private void BlindIfVisible(GameObject target)
	{
		FlashbangEffectScript Inside = target.GetComponent<FlashbangEffectScript>();
		
		// The target is blinded when any of four line casts reports no hit and it faces within 110
		// degrees of the grenade; a grenade directly behind gives 180, so no blinding.
		if(Physics.Linecast(transform.position, target.transform.position))
		{
			Debug.Log("Blocked");
		}
		else if (Vector3.Angle(target.transform.forward, transform.position - target.transform.position) < 110f)
		{
			Inside.isBlinded = true;			
		}

		// This start point is 0.75 along +x and 0.5 up; the next two use -x and -z.
		if(Physics.Linecast(new Vector3(transform.position.x + 0.75f, transform.position.y + 0.5f, transform.position.z)   , target.transform.position))
		{
			Debug.Log("Blocked");
		}
		else if (Vector3.Angle(target.transform.forward, transform.position - target.transform.position) < 110f)
		{
			Inside.isBlinded = true;			
		}
		if(Physics.Linecast(new Vector3(transform.position.x - 0.75f, transform.position.y + 0.5f, transform.position.z)   , target.transform.position))
		{
			Debug.Log("Blocked");
		}
		else if (Vector3.Angle(target.transform.forward, transform.position - target.transform.position) < 110f)
		{

			Inside.isBlinded = true;			
		}
		if(Physics.Linecast(new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z - 0.75f)   , target.transform.position))
		{
			Debug.Log("Blocked");
		}
		else if (Vector3.Angle(target.transform.forward, transform.position - target.transform.position) < 110f)
		{

			Inside.isBlinded = true;			
		}
	}
	
	private void FAHPDHEGEMD()
	{
		FlashTP.enabled = false;
		FlashDw.enabled = false;
	}
}
