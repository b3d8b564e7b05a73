/*
 * Pairs a tint and active flag with either a position or an integer order.
 */
using UnityEngine;

internal class ColorPoint
{
    public bool IsActive;
    public Color Tint;
    public Vector2 Position;
    public int Order;

    internal ColorPoint(bool isActive, Color tint, Vector2 position)
    {
        this.IsActive = isActive;
        this.Tint = tint;
        this.Position = position;
    }

    /// <summary>
    /// Position stays Vector2.zero here; Order is set afterwards.
    /// </summary>
    internal ColorPoint(bool isActive, Color tint, int order) : this(isActive, tint, Vector2.zero)
    {
        this.Order = order;
    }
}
