/// <summary>
/// Creates a prefab by id at a position and rotation, and destroys a GameObject.
/// </summary>
public interface IPrefabSpawner
{
    UnityEngine.GameObject InstantiatePrefab(string prefabId, UnityEngine.Vector3 position, UnityEngine.Quaternion rotation);
    void DestroyPrefab(UnityEngine.GameObject gameObject);
}
