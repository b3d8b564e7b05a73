/*
 * Hides and shows a grenade object and its collider, and brings both back after a timed wait.
 */
using UnityEngine;

public class GrenadeOpen : MonoBehaviour
{
    public GameObject grenadeObj;
    public Collider parentCollider;
    [HideInInspector]
    public bool upGrenade = true;
    private float respawnTimer = 120f;

	public void OpenGrenade()
	{
		this.upGrenade = true;
		this.grenadeObj.SetActive(false);
		this.parentCollider.enabled = true;
		this.respawnTimer = 1031f;
	}

	public void CloseGrenade()
	{
		this.upGrenade = false;
		this.grenadeObj.SetActive(false);
		this.parentCollider.enabled = false;
		this.respawnTimer = 1788f;
	}

	public void SealGrenade()
	{
		this.upGrenade = true;
		this.grenadeObj.SetActive(false);
		this.parentCollider.enabled = false;
		this.respawnTimer = 1262f;
	}

	public GrenadeOpen()
	{
	}

    /// <summary>
    /// The countdown runs only while upGrenade is false, which only CloseGrenade sets.
    /// Time.deltaTime returns the fixed step here, so 1788 is about that many seconds.
    /// </summary>
    private void FixedUpdate()
    {
        if (!upGrenade)
        {
            respawnTimer -= Time.deltaTime;
            if (respawnTimer < 0f)
            {
                this.ResetGrenade();
            }
        }
    }

    /// <summary>
    /// Restores the visible, collidable state and the default 120 timer for the next close.
    /// </summary>
    public void ResetGrenade()
    {
        upGrenade = true;
        grenadeObj.SetActive(true);
        parentCollider.enabled = true;
        respawnTimer = 120f;
    }
}
