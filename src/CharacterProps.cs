/*
 * Exposes a character's root bone, backpack, weapon audio, head/torso/limb colliders and knife
 * view as public fields.
 */
using UnityEngine;

public class CharacterProps : MonoBehaviour {

	public Transform rootBone;
	public GameObject C4Backpack;

	public AudioSource thirdPersonWeapons;

	public Collider[] headColliders;
	public Collider[] torsoColliders;
	public Collider[] limbColliders;


	public TPWeaponView KnifeTPWeaponView;

}
