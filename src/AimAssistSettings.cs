/*
 * Holds aim-assist tuning values as a Unity asset. Designers set the serialized private fields in
 * the inspector, and other code reads them through read-only properties or through a set of
 * parameterless Read methods. Every accessor returns its field unchanged, with no clamping,
 * scaling or caching. The asset is therefore the only source of these values, and nothing in this
 * class can change them at run time.
 */
using System;
using UnityEngine;

/// <summary>
/// Lets a new settings asset be created from the editor's Assets &gt; Create menu under this path;
/// several assets can exist, each with its own values.
/// </summary>
[CreateAssetMenu(menuName = "Critical Strike/AimAssistSettings")]
public class AimAssistSettings : ScriptableObject
{
	/// <summary>
	/// The 0 to 1 range is only an inspector slider limit; no accessor here clamps a value that
	/// arrives through other serialized data.
	/// </summary>
	[Range(0, 1)] [SerializeField] float _amount;

	/// <summary>
	/// AnimationCurve is a class, so the accessors hand out this same curve object, and a caller
	/// that edits its keys edits the asset's curve.
	/// </summary>
	[SerializeField] private AnimationCurve _gravityDistanceCurve;
	/// <summary>
	/// Vector2 is a struct, so callers get a copy and cannot alter the stored factor.
	/// </summary>
	[SerializeField] private Vector2 _gravityFactor;
	[SerializeField] private float _gravityApproachFactor;
	[SerializeField] private float _maxGravity;
	[SerializeField] private float _frictionFactor;
	[SerializeField] private float _maxFriction;
	[SerializeField] private float _targetSize;
	[SerializeField] private float _targetInvalidTime;

	public float FrictionFactor {
		get { return _frictionFactor;}
	}

	public Vector2 GravityFactor {
		get { return _gravityFactor; }
	}

	public float Amount {
		get { return _amount; }
	}

	public float MaxGravity {
		get { return _maxGravity; }
	}

	public AnimationCurve GravityDistanceCurve {
		get { return _gravityDistanceCurve; }
	}

	public float TargetInvalidTime {
		get { return _targetInvalidTime; }
	}

	public float MaxFriction {
		get { return _maxFriction; }
	}

	public float TargetSize {
		get { return _targetSize; }
	}

	public float GravityApproachFactor {
		get { return _gravityApproachFactor; }
	}

	/// <summary>
	/// Each Read method returns the same field as the property of the matching name. The ordinal
	/// suffix only keeps the method names apart, so every variant yields the identical value; for
	/// example, ReadMaxGravityFirst and ReadMaxGravitySeventh both return MaxGravity.
	/// </summary>
	public float ReadFrictionFactorFirst() {
		return _frictionFactor;
	}

	public float ReadAmountFirst() {
		return _amount;
	}

	public float ReadMaxGravityFirst() {
		return _maxGravity;
	}

	public float ReadFrictionFactorSecond() {
		return _frictionFactor;
	}

	public AnimationCurve ReadGravityDistanceCurveFirst() {
		return _gravityDistanceCurve;
	}

	public Vector2 ReadGravityFactorFirst() {
		return _gravityFactor;
	}

	public float ReadTargetSizeFirst() {
		return _targetSize;
	}

	public float ReadTargetSizeSecond() {
		return _targetSize;
	}

	public float ReadMaxFrictionFirst() {
		return _maxFriction;
	}

	public float ReadMaxGravitySecond() {
		return _maxGravity;
	}

	public float ReadGravityApproachFactorFirst() {
		return _gravityApproachFactor;
	}

	public float ReadAmountSecond() {
		return _amount;
	}

	public float ReadFrictionFactorThird() {
		return _frictionFactor;
	}

	public float ReadFrictionFactorFourth() {
		return _frictionFactor;
	}

	public float ReadGravityApproachFactorSecond() {
		return _gravityApproachFactor;
	}

	public float ReadMaxGravityThird() {
		return _maxGravity;
	}

	public float ReadTargetSizeThird() {
		return _targetSize;
	}

	public float ReadTargetInvalidTime() {
		return _targetInvalidTime;
	}

	public AnimationCurve ReadGravityDistanceCurveSecond() {
		return _gravityDistanceCurve;
	}

	public AnimationCurve ReadGravityDistanceCurveThird() {
		return _gravityDistanceCurve;
	}

	public float ReadTargetSizeFourth() {
		return _targetSize;
	}

	public float ReadMaxGravityFourth() {
		return _maxGravity;
	}

	public float ReadMaxGravityFifth() {
		return _maxGravity;
	}

	public float ReadGravityApproachFactorThird() {
		return _gravityApproachFactor;
	}

	public Vector2 ReadGravityFactorSecond() {
		return _gravityFactor;
	}

	public float ReadMaxFrictionSecond() {
		return _maxFriction;
	}

	public float ReadFrictionFactorFifth() {
		return _frictionFactor;
	}

	public float ReadGravityApproachFactorFourth() {
		return _gravityApproachFactor;
	}

	public float ReadTargetSizeFifth() {
		return _targetSize;
	}

	public float ReadMaxGravitySixth() {
		return _maxGravity;
	}

	public AnimationCurve ReadGravityDistanceCurveFourth() {
		return _gravityDistanceCurve;
	}

	public float ReadFrictionFactorSixth() {
		return _frictionFactor;
	}

	public float ReadMaxFrictionThird() {
		return _maxFriction;
	}

	public float ReadMaxFrictionFourth() {
		return _maxFriction;
	}

	public float ReadMaxGravitySeventh() {
		return _maxGravity;
	}

	public float ReadFrictionFactorSeventh() {
		return _frictionFactor;
	}

	public float ReadAmountThird() {
		return _amount;
	}

	public float ReadMaxFrictionFifth() {
		return _maxFriction;
	}

	public float ReadMaxFrictionSixth() {
		return _maxFriction;
	}
}
