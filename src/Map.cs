/*
 * Holds serializable per-map data, including the game modes a map cannot be played in.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class Map
{
    public string mapName;
    public Sprite mapPreview;
	public MapSettings minimapMapSettings;
    public List<GameMode2> ExcludedGameModes;
}
