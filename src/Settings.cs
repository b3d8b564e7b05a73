using System;
using UnityEngine;

/// <summary>
/// Settings is a meta-class. It is an implementation of the Singleton Pattern using a ScriptableObject
/// </summary>
public class Settings<T> : ScriptableObject where T : Settings<T> {
	private static T _instance;  // The instance of the ScriptableObject.
	private static T _resource;  // A reference that is kept so that instances can be reset after being destroyed.

    /// <summary>
    /// The instance of the Settings class, use this as the entry point for queries.
    /// </summary>
	public static T Instance {
		get {
			if (_instance == null) {
				throw new Exception("Instance for " + typeof(T) + " not initialized");
			} else {
				return _instance;
			}
		}
	}

    /// <summary>
    /// Has this been loaded into memory (does not gaurantee state is valid)
    /// </summary>
    public static bool IsLoaded {
        get {
            return _instance != null;
        }
    }

    /// <summary>
    /// This is an entry point for accepting an instance of Settings. It will initialize the instance
    /// from the incoming asset and save a reference to it so that it can later be reset.
    /// </summary>
    /// <param name="incoming">The incoming settings to initialize with</param>
	public static void Initialize(T incoming) {
		if (_instance != null) {
			throw new Exception("Instance for " + typeof(T) + " already assigned");
		}
		_resource = incoming;
		// Work on a copy so runtime changes never touch the asset, keeping _resource unchanged for
		// Restore.
		_instance = (T) Instantiate(_resource);
	}

    /// <summary>
    /// This is useful when we're trying to mimic the beginning of the life-cycle. This will
    /// destroy the current instance and create a new one from the cached resource.
    /// </summary>
	public static void Restore() {
		if (_resource == null) {
			throw new Exception("Cannot reset instance for " + typeof(T) + " before it is assigned");
		}
		// Destroyed immediately rather than at the end of the frame, so the old copy is gone
		// before its replacement is assigned.
		DestroyImmediate(_instance);
		_instance = (T) Instantiate(_resource);
	}

    /// <summary>
    /// Destroys the instance and forgets the cached resource, so that the settings
    /// can be initialized again.
    /// </summary>
	public static void Discard() {
		if (_instance == null) {
			throw new Exception("Cannot destroy " + typeof(T) + " before it is assigned");
		}
		// With the resource cleared, Restore throws until Initialize is called again.
		_resource = null;
		// Destroy is deferred to the end of the frame, but IsLoaded reports false at once.
		Destroy(_instance);
		_instance = null;
	}
}
