/*
 * Maps weapon IDs to third-person weapon views and forwards show, hide, switch, fire and reload
 * calls to whichever view is current. Init fills the map from direct children and the knife view
 * held by the root's PlayerNetwork, so it must run before any other member. No view is current
 * until SwitchWeapon or CurrentWeaponData sets one, and DoReloadProcedures, CurrentIKHolder and
 * GetMuzzleFlashPosition need one set.
 */
using UnityEngine;
using System.Collections.Generic;

public class TPWeaponViewManager : MonoBehaviour {

    /// <summary>
    /// Fallback key for CurrentWeaponData; it must match a weapon ID registered in Init, or the
    /// lookup throws KeyNotFoundException.
    /// </summary>
    [SerializeField] private int _defaultWeaponIndex = 8;

    private Dictionary<int, TPWeaponView> _tpWeaponViewDictionary = new Dictionary<int, TPWeaponView>();
    private Transform _tpWeaponViewParent;
    private TPWeaponView _currentWeaponViewRef;
    private AudioSource _bulletSource;

    public void Init() {	
		
		_tpWeaponViewParent = this.transform;
		
		// Get bullet source
		_bulletSource = GetComponent<AudioSource>();
		
	    // Only direct children are scanned, and views without Weapon data are skipped;
	    // Dictionary.Add throws ArgumentException if two views share a weapon ID.
	    foreach (Transform _child in _tpWeaponViewParent) {
		    TPWeaponView _tpWeaponViewRef = _child.GetComponent<TPWeaponView>();
		    if (_tpWeaponViewRef != null) {
		        if (_tpWeaponViewRef.Weapon != null) {
			        _tpWeaponViewDictionary.Add(_tpWeaponViewRef.Weapon.ID, _tpWeaponViewRef);
			        _tpWeaponViewRef.Init(_bulletSource, _child.GetComponent<ThirdPersonIKHolder>());
		        }
		    }
	    }
		
	    // The knife view sits outside this object's children and is added only when the root
	    // carries PlayerNetwork; its ID must differ from every child's.
	    PlayerNetwork _networking = transform.root.GetComponent<PlayerNetwork>();
	    if (_networking != null) {
		    TPWeaponView _tpWeaponViewRef = _networking.characterProps.KnifeTPWeaponView;
		    _tpWeaponViewDictionary.Add(_tpWeaponViewRef.Weapon.ID, _tpWeaponViewRef);
		    _tpWeaponViewRef.Init(_bulletSource, _tpWeaponViewRef.gameObject.GetComponent<ThirdPersonIKHolder>());
	    }
	}

	public WeaponData CurrentWeaponData {
		get {
			if (_currentWeaponViewRef == null) {
				// The default view becomes current here, so later calls such as DoReloadProcedures
				// use it.
				_currentWeaponViewRef = _tpWeaponViewDictionary[_defaultWeaponIndex];
			}
			return _currentWeaponViewRef.Weapon;
		}
	}

	public WeaponData GetWeaponDataByID(int _id) {
		TPWeaponView _tpWeaponViewRef;
		// Unknown IDs and null entries return null instead of throwing.
		if (_tpWeaponViewDictionary.TryGetValue(_id, out _tpWeaponViewRef) && _tpWeaponViewRef != null) {
			return _tpWeaponViewRef.Weapon;
		}
		return null;
	}

	// Switching weapon view

	public void HideAllWeapons() {

		// Traverse dictionary, hide all weapon views
		foreach (KeyValuePair<int, TPWeaponView> _entry in _tpWeaponViewDictionary) {
			_entry.Value.gameObject.SetActive(false);
		}
	}

	public void ShowAllWeapons() {

		// Traverse dictionary, show all weapon views
		foreach (KeyValuePair<int, TPWeaponView> _entry in _tpWeaponViewDictionary) {
			_entry.Value.gameObject.SetActive(true);
		}
	}

	public void SetCurrentWeaponVisibility(bool _visibilityMode) {
		if (_currentWeaponViewRef != null && _currentWeaponViewRef.gameObject != null) {
			_currentWeaponViewRef.gameObject.SetActive(_visibilityMode);
			_currentWeaponViewRef.HideMuzzleFlashes();
		}
	}

	public void SwitchWeapon(int _weaponIndex, int _skinIndex, bool _skipModelChange = false) {

		if (_currentWeaponViewRef != null) {
			_currentWeaponViewRef.gameObject.SetActive(false);
		}

		// The old view is already hidden here; an unknown ID throws after that. With
		// _skipModelChange the new view becomes current but stays inactive and unskinned.
		_currentWeaponViewRef = _tpWeaponViewDictionary[_weaponIndex];

		if (!_skipModelChange) {
			_currentWeaponViewRef.gameObject.SetActive(true);
			_currentWeaponViewRef.DoDeployProcedures();

			// A skin index of -1 applies the weapon's default skin. Otherwise the ?. leaves the
			// renderers unchanged when GetSkin returns null.
			if (_skinIndex != -1) {
				for (int i = 0; i < _currentWeaponViewRef.Renderers.Length; i++) {
					WeaponSkinManager.Instance.GetSkin(_skinIndex)?.ApplyPropertyMaterialToSlot0(_currentWeaponViewRef.Renderers[i], CameraView.ThirdPerson);
				}
			}
			else {
				for (int i = 0; i < _currentWeaponViewRef.Renderers.Length; i++) {
					WeaponSkinManager.Instance.GetDefaultSkin(_currentWeaponViewRef.Weapon).ApplyPropertyMaterialToSlot0(_currentWeaponViewRef.Renderers[i], CameraView.ThirdPerson);
				}
			}
		}

	}

	public void DoFireProcedures() {
		if (_currentWeaponViewRef != null) {
			_currentWeaponViewRef.DoFireProcedures();
		}
	}

	public void DoReloadProcedures() {
		_currentWeaponViewRef.DoReloadProcedures();
	}

	public ThirdPersonIKHolder CurrentIKHolder => _currentWeaponViewRef.IkHolder;

	public Vector3 GetMuzzleFlashPosition() {
		return _currentWeaponViewRef.GetCurrentMuzzleFlashPosition();
	}

}
