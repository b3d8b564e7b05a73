/*
 * Unity-serializable group of audio clip arrays for hit, walking and ladder sounds.
 */
using System;
using UnityEngine;

[Serializable]
public struct CharacterSounds
{
	public AudioClip[] HitSounds;
    public AudioClip[] WalkingSounds;
    public AudioClip[] LadderSounds;
}
