// Stand-in for the cell tree of PUN's culling demo (CellTree, CellNode), which CullArea builds; the
// members have the names CullArea calls them by.
using System.Collections.Generic;
using UnityEngine;

public class CellHierarchy
{
    public CellHierarchy(CellNode root)
    {
        RootNode = root;
    }

    /// <summary>The root cell.</summary>
    public CellNode RootNode { get; private set; }
}

public class CellNode
{
    public enum ENodeType
    {
        Root,
        Node,
        Leaf
    }

    public readonly byte Id;
    public readonly ENodeType NodeType;
    public readonly CellNode Parent;
    public readonly List<CellNode> Children = new List<CellNode>();
    public Vector3 Center;   // centre
    public Vector3 Size;   // size
    public Vector3 TopLeft;   // top left (lowest corner)
    public Vector3 BottomRight;   // bottom right (highest corner)

    public CellNode(byte id, ENodeType nodeType, CellNode parent)
    {
        Id = id;
        NodeType = nodeType;
        Parent = parent;
    }

    /// <summary>Adds a child cell.</summary>
    public void AddChild(CellNode child)
    {
        Children.Add(child);
    }

    /// <summary>Draws the cells as gizmos, which the stand-in engine doesn't show.</summary>
    public void Draw()
    {
    }

    /// <summary>
    /// Collects the leaf cells near the position: the one holding it first, after its parents'
    /// ids, and the nearby ones at the end.
    /// </summary>
    public void GetActiveCells(List<byte> activeCells, bool yIsUpAxis, Vector3 position)
    {
        if (NodeType != ENodeType.Leaf)
        {
            Children.ForEach(c => c.GetActiveCells(activeCells, yIsUpAxis, position));
            return;
        }
        float reach = (Size.x + Size.y + Size.z) / 2f;
        if (Vector3.Distance(position, Center) > reach)
        {
            return;
        }
        bool inside = position.x >= TopLeft.x && position.x <= BottomRight.x && (yIsUpAxis ? position.y >= TopLeft.y && position.y <= BottomRight.y : position.z >= TopLeft.z && position.z <= BottomRight.z);
        if (!inside)
        {
            activeCells.Add(Id);
            return;
        }
        for (CellNode cell = this; cell != null; cell = cell.Parent)
        {
            activeCells.Insert(0, cell.Id);
        }
    }
}
