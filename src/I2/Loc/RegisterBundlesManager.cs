/*
 * Adds itself to the ResourceManager's bundle-manager list while enabled and removes itself when
 * disabled; LoadFromBundle returns null for every path.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace I2.Loc
{
	public class RegisterBundlesManager : MonoBehaviour, IResourceManager_Bundles
	{
		public void OnEnable()
		{
			// The Contains check keeps repeated enables from adding duplicate entries.
			if (!ResourceManager.pInstance.mBundleManagers.Contains(this))
			{
				ResourceManager.pInstance.mBundleManagers.Add(this);
			}
		}

		public void OnDisable()
		{
			ResourceManager.pInstance.mBundleManagers.Remove(this);
		}

		public T LoadFromBundle<T>(string path) where T : UnityEngine.Object
		{
			return null;
		}
	}
}
