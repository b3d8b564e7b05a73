// Stand-in for the cell tree of PUN's culling demo (CellTree, CellNode), which CullArea builds; the
// members have the names CullArea calls them by.
using System.Collections.Generic;
using UnityEngine;

public class CellHierarchy
{
    public CellHierarchy(CellNode root)
    {
        EOJOOBOMMFD = root;
    }

    /// <summary>The root cell.</summary>
    public CellNode EOJOOBOMMFD { get; private set; }
}

public class CellNode
{
    public enum EAMHEGDODPL
    {
        Root,
        Node,
        Leaf
    }

    public readonly byte Id;
    public readonly EAMHEGDODPL NodeType;
    public readonly CellNode Parent;
    public readonly List<CellNode> Children = new List<CellNode>();
    public Vector3 KPILLBNLNJO;   // centre
    public Vector3 GGHIGKMPFJL;   // size
    public Vector3 HLFCLAMJPBH;   // top left (lowest corner)
    public Vector3 MJGHHLIKIGH;   // bottom right (highest corner)

    public CellNode(byte id, EAMHEGDODPL nodeType, CellNode parent)
    {
        Id = id;
        NodeType = nodeType;
        Parent = parent;
    }

    /// <summary>Adds a child cell.</summary>
    public void OFMFKNFAMEB(CellNode child)
    {
        Children.Add(child);
    }

    /// <summary>Draws the cells as gizmos, which the stand-in engine doesn't show.</summary>
    public void HEJBBIENAHO()
    {
    }

    /// <summary>
    /// Collects the leaf cells near the position: the one holding it first, after its parents'
    /// ids, and the nearby ones at the end.
    /// </summary>
    public void NBGIGLAPBJG(List<byte> activeCells, bool yIsUpAxis, Vector3 position)
    {
        if (NodeType != EAMHEGDODPL.Leaf)
        {
            Children.ForEach(c => c.NBGIGLAPBJG(activeCells, yIsUpAxis, position));
            return;
        }
        float reach = (GGHIGKMPFJL.x + GGHIGKMPFJL.y + GGHIGKMPFJL.z) / 2f;
        if (Vector3.Distance(position, KPILLBNLNJO) > reach)
        {
            return;
        }
        bool inside = position.x >= HLFCLAMJPBH.x && position.x <= MJGHHLIKIGH.x && (yIsUpAxis ? position.y >= HLFCLAMJPBH.y && position.y <= MJGHHLIKIGH.y : position.z >= HLFCLAMJPBH.z && position.z <= MJGHHLIKIGH.z);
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
