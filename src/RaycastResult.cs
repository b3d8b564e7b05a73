/*
 * Bundles one raycast's hits with the ParticleState they came from. The constructor sets both
 * readonly fields once, and Hits, Source and every ReadHits and ReadSource method return them
 * unchanged.
 */
using UnityEngine;
using System.Collections.Generic;

public struct RaycastResult
{
	/// <summary>
	/// Holds the caller's list reference, not a copy, so later edits to that list show through
	/// here; default(RaycastResult) leaves it null.
	/// </summary>
	private readonly List<RaycastHit> hits;

	private readonly ParticleState source;

	public ParticleState ReadSource1()
	{
		return this.source;
	}

	public ParticleState ReadSource2()
	{
		return this.source;
	}

	public List<RaycastHit> Hits
	{
		get
		{
			return this.hits;
		}
	}

	public ParticleState ReadSource3()
	{
		return this.source;
	}

	public List<RaycastHit> ReadHits1()
	{
		return this.hits;
	}

	public ParticleState ReadSource4()
	{
		return this.source;
	}

	public List<RaycastHit> ReadHits2()
	{
		return this.hits;
	}

	public ParticleState Source
	{
		get
		{
			return this.source;
		}
	}

	public ParticleState ReadSource5()
	{
		return this.source;
	}

	public ParticleState ReadSource6()
	{
		return this.source;
	}

	public ParticleState ReadSource7()
	{
		return this.source;
	}

	public ParticleState ReadSource8()
	{
		return this.source;
	}

	public RaycastResult(List<RaycastHit> hits, ParticleState source)
	{
		this.hits = hits;
		this.source = source;
	}

	public ParticleState ReadSource9()
	{
		return this.source;
	}
}
