/*
 * Pools concrete particle objects: Start instantiates maxConcrete inactive copies under a new
 * parent, and GetPooledObject returns the first inactive one or, once all are active, cycles
 * through them. Awake stores the static instance, and Start must run before any request because it
 * creates the list.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectPooler : MonoBehaviour {

    public static ObjectPooler instance;

    public GameObject concreteParticles;
    public int maxConcrete;

    List<GameObject> concretebracelets;

    Transform bracelets;

    void Awake ()
    {
        instance = this;
    }

    void Start ()
    {
        bracelets = new GameObject("PoolObjectParent").transform; 
        concretebracelets = new List<GameObject> (); // new list will be initialized

        for (int i = 0; i < maxConcrete; i++) {
            GameObject obj = (GameObject)Instantiate (concreteParticles, this.transform.position, this.transform.rotation); // create gameObject
            obj.transform.SetParent (bracelets); // parent is set and object get deactivated
            obj.SetActive (false);
            concretebracelets.Add (obj); // added into list
        }

    }

    public GameObject GetPooledObject (SurfaceType surfaceType) {
        // Only concrete is pooled, so every other surface type gets null.
        if (surfaceType != SurfaceType.CONCRETE) {
            return null;
        }

        for (currentIndex = 0; currentIndex < concretebracelets.Count; currentIndex++) {
            if (!concretebracelets [currentIndex].activeInHierarchy) {
                // Finding a free object resets the cycle, so the next time all are busy it starts
                // again at index 0.
                fallbackIndex = -1;
                return concretebracelets [currentIndex];
            }
        }
        // With three objects all active, successive calls return indexes 0, 1, 2, then 0 again.
        fallbackIndex += 1;
        if (fallbackIndex >= concretebracelets.Count) {
            fallbackIndex = 0;
        }
        return concretebracelets [fallbackIndex];
    }

    int fallbackIndex = -1;
    int currentIndex;
}
