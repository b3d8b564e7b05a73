/*
 * Holds a read-only snapshot of one particle and a pooled event that carries a list of move
 * samples. ParticleState sets every field in its constructor and exposes them only through
 * getters. ItemList instances come from ObjectPool through three static factories, and each one
 * rents an instance and stores the given list by reference, so all three paths end in the same
 * state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Its fields are readonly, so changing any value means building a new struct;
/// default(ParticleState) has a null Points array.
/// </summary>
public struct ParticleState
{
    private readonly int index;
    private readonly int rank;
    private readonly int count;
    private readonly Vector3 origin;
    private readonly bool isVisible;
    private readonly Vector3 velocity;
    /// <summary>
    /// Only the array reference is readonly, so anyone holding the same array can change the points
    /// this state reports.
    /// </summary>
    private readonly Vector3[] points;
    private readonly float radius;
    private readonly bool isActive;
    private readonly bool isLocked;

    public bool IsActive => isActive;

    public bool IsLocked => isLocked;

    public int Count => count;

    public ParticleState(int index, int rank, int count, Vector3 origin, bool isVisible, Vector3 velocity, Vector3[] points, float radius, bool isActive, bool isLocked)
    {
        this.index = index;
        this.rank = rank;
        this.count = count;
        this.origin = origin;
        this.isVisible = isVisible;
        this.velocity = velocity;
        this.points = points;
        this.radius = radius;
        this.isActive = isActive;
        this.isLocked = isLocked;
    }

    public float Radius => radius;

    public Vector3 Origin => origin;

    public bool IsVisible => isVisible;

    public Vector3[] Points => points;

    public int Rank => rank;

    public int Index => index;

    public Vector3 Velocity => velocity;
}

public class ItemList : EventBase
{
    /// <summary>
    /// The init call overwrites items, so whatever the rented instance held before is replaced, and
    /// a null source leaves Items null.
    /// </summary>
    public static ItemList CreateFromList(List<MoveSample> source)
    {
        ItemList list = ObjectPool<ItemList>.Rent();
        list.InitFromList(source);
        return list;
    }

    private void SetItemsFromList(List<MoveSample> value)
    {
        items = value;
    }

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private List<MoveSample> items;

    public List<MoveSample> Items
    {
        get { return items; }
        private set { items = value; }
    }

    public static ItemList CreateWithItems(List<MoveSample> source)
    {
        ItemList list = ObjectPool<ItemList>.Rent();
        list.InitWithItems(source);
        return list;
    }

    /// <summary>
    /// GetItems and GetItemsList both return the stored list itself, not a copy, so edits through
    /// either change this event's data.
    /// </summary>
    public List<MoveSample> GetItems()
    {
        return items;
    }

    private void InitWithItems(List<MoveSample> source)
    {
        SetItemsWithItems(source);
    }

    private void InitFromSource(List<MoveSample> source)
    {
        Items = source;
    }

    private void InitFromList(List<MoveSample> source)
    {
        SetItemsFromList(source);
    }

    private void SetItemsWithItems(List<MoveSample> value)
    {
        items = value;
    }

    public static ItemList CreateFromSource(List<MoveSample> source)
    {
        ItemList list = ObjectPool<ItemList>.Rent();
        list.InitFromSource(source);
        return list;
    }

    public List<MoveSample> GetItemsList()
    {
        return items;
    }
}
