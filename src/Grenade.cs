/*
 * Runs a grenade's fuse. Update counts timeLeft down each frame; at zero, only the owner plays the
 * blast, finds Player-tagged colliders within 12 units and passes each to ApplyDamage. Every
 * instance then schedules its own destruction. Start caches components and later hides the mesh
 * renderer.
 */
using UnityEngine;

public class Grenade : MonoBehaviour
{
    public Collider[] Around;
    public float timeLeft;
    public Transform particleEffect;
    public Rigidbody Body;
    private int ownerTeam;
    private bool isOwner;
    public AudioClip BomBsound;
    public SkinnedMeshRenderer GrenadeTp;
    private Transform cachedTransform;
    private bool roomReady;

    private void Update()
    {
        Physics.IgnoreLayerCollision(10, 11);
        timeLeft -= Time.deltaTime;
        if (timeLeft <= 0f)
        {
            // isOwner defaults to false, so a grenade whose ownership was never set never shows
            // the blast or deals damage.
            if (isOwner)
            {
                Transform t = Instantiate<Transform>(particleEffect, cachedTransform.position, cachedTransform.rotation);
                Destroy(t.gameObject, 0.75f);
                GetComponent<AudioSource>().PlayOneShot(BomBsound);
                Body.velocity = Vector3.zero;
                Around = Physics.OverlapSphere(cachedTransform.position, 12f);
                for (int i = 0; i < Around.Length; i++)
                {
                    bool flag = Around[i].CompareTag("Player");
                    if (flag)
                    {
                        float num2 = Vector3.Distance(cachedTransform.position, Around[i].transform.position);
                        // The centre-to-centre distance is rounded before it is passed on, so a
                        // player 4.6 units away gets 5.
                        ApplyDamage(Around[i].gameObject, Mathf.RoundToInt(num2));
                    }
                }
            }
            Destroy(gameObject, 1.68f);
            // This is longer than the 1.68 second destroy delay, so the block does not run again
            // before the object is removed.
            timeLeft = 1.85f;
        }
    }

	public Grenade()
	{
	}

	/// <summary>
	/// Configure, Setup, Init and Arm all store the same two values; ApplyDamage compares ownerTeam
	/// with each target's TeamIndex.
	/// </summary>
	public void Configure(int team, bool owner)
	{
		this.ownerTeam = team;
		this.isOwner = owner;
	}

	public void Setup(int team, bool owner)
	{
		this.ownerTeam = team;
		this.isOwner = owner;
	}

	public void Init(int team, bool owner)
	{
		this.ownerTeam = team;
		this.isOwner = owner;
	}

	private void ApplyDamage(GameObject target, int distance)
	{
		PlayerNetwork component = target.GetComponent<PlayerNetwork>();
		int[] args = new int[]
		{
			999,
			distance,
			2
		};
		// Team check applies in deathmatch, defuse or the tutorial; otherwise every player in
		// range is damaged.
		bool flag = PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.TeamDeathmatch || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.DEFUSE || PlayerPrefsStore.IsTutorialActive;
		if (flag)
		{
			bool flag2 = this.ownerTeam != component.TeamIndex;
			if (flag2)
			{
				component.DamagePlayer(args);
			}
		}
		else
		{
			component.DamagePlayer(args);
		}
	}

	private void KMMMLOEGFPI()
	{
		this.GrenadeTp.enabled = false;
	}

	private void Start()
	{
		this.cachedTransform = base.transform;
		this.Body = base.GetComponent<Rigidbody>();
		this.roomReady = PlayerPrefsStore.IsTutorialActive;
		// Invoke finds the method by its name string, so renaming KMMMLOEGFPI would stop the
		// renderer from being hidden after 2.7 seconds.
		base.Invoke("KMMMLOEGFPI", 2.7f);
		this.GrenadeTp.enabled = true;
	}

	public void Arm(int team, bool owner)
	{
		this.ownerTeam = team;
		this.isOwner = owner;
	}
}
