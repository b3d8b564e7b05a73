using UnityEngine;

public class LadderScript : MonoBehaviour {
    /// <summary>
    /// Until Start runs, thisT holds only what the Inspector assigned.
    /// </summary>
    public Transform thisT;
	// Use this for initialization
	void Start () {
        this.thisT = base.transform;
	}

}
