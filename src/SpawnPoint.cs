/*
 * Caches the spawn point's transform and stores nearby friend and enemy counts plus an overlap
 * flag.
 */
using UnityEngine;

public class SpawnPoint : MonoBehaviour
{
    public Transform PointTransform;

    public int nearbyFriends;
    public int nearbyEnemies;
    public float outerRadius;
    public float innerRadius;
    public bool overlapped;

    private void Awake()
    {
        PointTransform = transform;
        // Awake sets the radii to 5 and 2, replacing any values set in the Inspector.
        outerRadius = 5;
        innerRadius = 2;
        Clear();
    }

    public void Clear()
    {
        nearbyEnemies = 0;
        nearbyFriends = 0;
        overlapped = false;
    }
}
