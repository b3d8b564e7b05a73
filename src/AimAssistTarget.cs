/*
 * Registers the component in AimAssistManager's target list while enabled and reports whether it
 * can be aimed at. Visibility comes from the mesh renderer and the death flag. Targetability means
 * enabled and visible, and is cached in _isTargetable. IsDirty is set whenever the current
 * enabled-and-visible state disagrees with that cached value.
 */
using UnityEngine;

public class AimAssistTarget : MonoBehaviour
{
	public int PlayerID;
	
	[SerializeField]
	private TeamSide _team;
	
	[SerializeField]
	private Transform _transform; 
	
	public Transform TargetTransform { get { return _transform; } }
	
	[SerializeField]
	private SkinnedMeshRenderer _targetMeshRenderer;

	[SerializeField]
	public bool _isDead;
	public bool IsDead { get { return _isDead; } }

	private bool _isVisible;
	private bool _enable;
	private bool _isTargetable;

	public bool IsDirty = true;

	private void OnEnable()
	{
		AimAssistManager.Instance.AimAssistTargets.Add(this);
		IsEnabled = true;
	}
	
	private void OnDisable()
	{
		AimAssistManager.Instance.AimAssistTargets.Remove(this);
	}
	
	/// <summary>
	/// A target is an enemy when the local player's team number differs from this target's team
	/// cast to int.
	/// </summary>
	public bool IsEnemy { get { return GameNetworkManager.Instance.LocalPlayerTeam != (int)_team; } }
	
	public void ChangeDead(bool isDead)
	{
		IsDirty = true;
		_isDead = isDead;
	}
	
	public bool IsVisible
	{
		get
		{
			// Dead targets count as hidden even while their renderer is drawn.
			_isVisible = _targetMeshRenderer.isVisible && !_isDead;

			if ((_isVisible && _enable) != _isTargetable)
			{
				IsDirty = true;
			}
			else
			{
				IsDirty = false;
			}

			return _isVisible;
		}
		set { _isVisible = value; }
	}
	
	public bool IsTargetable
	{
		get
		{
			if ((_isTargetable == IsEnabled) && IsVisible)
			{
				IsDirty = false;
			}
			else
			{
				IsDirty = true;
			}

			_isTargetable = IsEnabled && IsVisible;
			
			return _isTargetable;
		}
	}
	
	public bool IsEnabled
	{
		get { return _enable; }
		set
		{
			if (_enable != value)
				_enable = value;

			// Dirtiness is recomputed against the cached targetability even when the value does
			// not change.
			IsDirty = (_isVisible && _enable) != _isTargetable;
		}
	}
	
	public bool CheckTeam(TeamSide team)
	{
		return _team == team;
	}
	
	public bool CheckTeam(int team)
	{
		return (int)_team == team;
	}
}
