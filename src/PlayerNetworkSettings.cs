/*
 * Stores character and sound configuration as an editor-created asset: team-to-prefab pairs in
 * TeamCharacters, and clip arrays reached through CharacterSounds. The Pick methods each return
 * one clip chosen uniformly at random from the walking, hit or ladder array. The GetTeamCharacters
 * methods filter TeamCharacters by team number into a new array. No method keeps state between
 * calls, so they can be called in any order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

[CreateAssetMenu(fileName = "PlayerNetworkSettings", menuName = "Critical Strike/Create PlayerNetworkSettings",
    order = 1)]
public class PlayerNetworkSettings : ScriptableObject
{
    /// <summary>
    /// Several entries may share a team number, and their order in this array sets the order of the
    /// results from the GetTeamCharacters methods.
    /// </summary>
    public TeamCharacter[] TeamCharacters;
    public CharacterSounds CharacterSounds;
    public float PlayerTagSpinAddition = 1;

    #region Sound

    /// <summary>
    /// Random.Range with int arguments excludes the upper bound, so with 4 clips the index is 0 to
    /// 3. An empty WalkingSounds gives index 0 and throws, so the array needs at least one clip.
    /// </summary>
    public AudioClip PickWalkingSound2()
    {
        return CharacterSounds.WalkingSounds[Random.Range(0, CharacterSounds.WalkingSounds.Length)];
    }

    public AudioClip PickWalkingSound5()
    {
        return CharacterSounds.WalkingSounds[Random.Range(0, CharacterSounds.WalkingSounds.Length)];
    }

    public AudioClip PickWalkingSound7()
    {
        return CharacterSounds.WalkingSounds[Random.Range(0, CharacterSounds.WalkingSounds.Length)];
    }

    public AudioClip PickWalkingSound10()
    {
        return CharacterSounds.WalkingSounds[Random.Range(0, CharacterSounds.WalkingSounds.Length)];
    }

    /// <summary>
    /// Uses the same selection as the walking pickers but over HitSounds. Every hit picker has an
    /// identical body, so each gives the same distribution.
    /// </summary>
    public AudioClip PickHitSound1()
    {
        return CharacterSounds.HitSounds[Random.Range(0, CharacterSounds.HitSounds.Length)];
    }

    public AudioClip PickHitSound2()
    {
        return CharacterSounds.HitSounds[Random.Range(0, CharacterSounds.HitSounds.Length)];
    }

    public AudioClip PickHitSound5()
    {
        return CharacterSounds.HitSounds[Random.Range(0, CharacterSounds.HitSounds.Length)];
    }

    public AudioClip PickHitSound8()
    {
        return CharacterSounds.HitSounds[Random.Range(0, CharacterSounds.HitSounds.Length)];
    }

    public AudioClip PickHitSound9()
    {
        return CharacterSounds.HitSounds[Random.Range(0, CharacterSounds.HitSounds.Length)];
    }

    public AudioClip PickHitSound11()
    {
        return CharacterSounds.HitSounds[Random.Range(0, CharacterSounds.HitSounds.Length)];
    }

    public AudioClip PickHitSound12()
    {
        return CharacterSounds.HitSounds[Random.Range(0, CharacterSounds.HitSounds.Length)];
    }

    public AudioClip PickHitSound13()
    {
        return CharacterSounds.HitSounds[Random.Range(0, CharacterSounds.HitSounds.Length)];
    }

    public AudioClip PickHitSound14()
    {
        return CharacterSounds.HitSounds[Random.Range(0, CharacterSounds.HitSounds.Length)];
    }

    public AudioClip PickHitSound18()
    {
        return CharacterSounds.HitSounds[Random.Range(0, CharacterSounds.HitSounds.Length)];
    }

    public AudioClip PickHitSound19()
    {
        return CharacterSounds.HitSounds[Random.Range(0, CharacterSounds.HitSounds.Length)];
    }

    /// <summary>
    /// Picks from LadderSounds the same way. Each call draws a fresh index, so two calls in a row
    /// can return the same clip.
    /// </summary>
    public AudioClip PickLadderSound2()
    {
        return CharacterSounds.LadderSounds[Random.Range(0, CharacterSounds.LadderSounds.Length)];
    }

    public AudioClip PickLadderSound4()
    {
        return CharacterSounds.LadderSounds[Random.Range(0, CharacterSounds.LadderSounds.Length)];
    }

    public AudioClip PickLadderSound6()
    {
        return CharacterSounds.LadderSounds[Random.Range(0, CharacterSounds.LadderSounds.Length)];
    }

    public AudioClip PickLadderSound8()
    {
        return CharacterSounds.LadderSounds[Random.Range(0, CharacterSounds.LadderSounds.Length)];
    }
    #endregion

    /// <summary>
    /// Builds a new array on every call by a linear scan of TeamCharacters. With entries for teams
    /// 1, 2 and 1, asking for team 1 returns the first and third characters. A team with no match
    /// yields an empty array, not null.
    /// </summary>
    public GameObject[] GetTeamCharacters2(int team)
    {
        List<GameObject> characters = new List<GameObject>();

        for (int i = 0; i < TeamCharacters.Length; i++)
        {
            if(TeamCharacters[i].Team == team)
                characters.Add(TeamCharacters[i].Character);
        }

        return characters.ToArray();
    }

    public GameObject[] GetTeamCharacters6(int team)
    {
        List<GameObject> characters = new List<GameObject>();

        for (int i = 0; i < TeamCharacters.Length; i++)
        {
            if(TeamCharacters[i].Team == team)
                characters.Add(TeamCharacters[i].Character);
        }

        return characters.ToArray();
    }

    public GameObject[] GetTeamCharacters7(int team)
    {
        List<GameObject> characters = new List<GameObject>();

        for (int i = 0; i < TeamCharacters.Length; i++)
        {
            if(TeamCharacters[i].Team == team)
                characters.Add(TeamCharacters[i].Character);
        }

        return characters.ToArray();
    }

    public GameObject[] GetTeamCharacters13(int team)
    {
        List<GameObject> characters = new List<GameObject>();

        for (int i = 0; i < TeamCharacters.Length; i++)
        {
            if(TeamCharacters[i].Team == team)
                characters.Add(TeamCharacters[i].Character);
        }

        return characters.ToArray();
    }
}

/// <summary>
/// Serializable lets Unity show and save these pairs inside the TeamCharacters array in the
/// Inspector.
/// </summary>
[Serializable]
public class TeamCharacter
{
    public int Team;
    public GameObject Character;
}
