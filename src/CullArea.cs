/*
 * Splits a rectangular area, taken from this object's position and scale, into a tree of cells and
 * reports which cell ids contain a position. The area lies on the XY plane when YIsUpAxis is set
 * and on the XZ plane otherwise. Each level splits every cell of the level above into a grid whose
 * column and row counts come from Subdivisions, down to NumberOfSubdivisions levels. Awake builds
 * the tree once, OnDrawGizmos rebuilds it when RecreateCellHierarchy is set, and GetActiveCells
 * hands the position to the root node to collect ids.
 */
using System.Collections.Generic;
using UnityEngine;

public class CullArea : MonoBehaviour
{
    private const int MaxCellCount = 250;
    public const int MAX_NUMBER_OF_SUBDIVISIONS = 3;
    
    // Those order arrays doesn't adhere any rule; 
    // those are completely arbitrary, just to see how the groups will be created/changed
    // They are all based in FIRST_GROUP_ID = 1, so if it changes, remember to update.
    public readonly byte FIRST_GROUP_ID = 1;
    public readonly int[] SUBDIVISION_FIRST_LEVEL_ORDER = { 0, 1, 1, 1 };
    public readonly int[] SUBDIVISION_SECOND_LEVEL_ORDER = { 0, 2, 1, 2, 0, 2, 1, 2 };
    public readonly int[] SUBDIVISION_THIRD_LEVEL_ORDER = { 0, 3, 2, 3, 1, 3, 2, 3, 1, 3, 2, 3 };

    public Vector2 Center;
    public Vector2 Size = new Vector2(25, 25);
    public bool YIsUpAxis = true;
    /// <summary>
    /// Entry i gives the column (x) and row (y) counts used at level i + 1; the fractional part is
    /// dropped by the int casts.
    /// </summary>
    public Vector2[] Subdivisions = new Vector2[3]; // Every cell is based on them. E.g.: Will not be created a cell with length smaller a value.
    public int NumberOfSubdivisions;

    public int CellCount { get; private set; }

    public Dictionary<int, GameObject> CellObjects { get; private set; }
    
    public CellHierarchy Hierarchy { get; private set; }

    public bool RecreateCellHierarchy;

    /// <summary>
    /// Next id to hand out; it is reset to FIRST_GROUP_ID before each build so ids restart from
    /// that value.
    /// </summary>
    private byte idCounter;

    /// <summary>
    /// Gets the current active cells represented by byte indexed by its id.
    /// </summary>
    /// <returns>The current active cells.</returns>
    /// <param name="position">Position of the player.</param>
    public List<byte> GetActiveCells(Vector3 position)
    {
        // The root node appends matching ids into this list, so it starts empty.
        List<byte> activeCells = new List<byte>(0);
        this.Hierarchy.RootNode.GetActiveCells(activeCells, YIsUpAxis, position);
        return activeCells;
    }

    private void Awake()
    {
        idCounter = FIRST_GROUP_ID;
        CreateCellHierarchy();
    }

    public void OnDrawGizmos()
    {
        // Resetting here keeps a rebuilt tree numbered from FIRST_GROUP_ID rather than continuing
        // from the last build.
        idCounter = FIRST_GROUP_ID;
        if (RecreateCellHierarchy)
        {
            CreateCellHierarchy();
        }

        DrawCells();
    }

    private void CreateCellHierarchy()
    {
        // In a debug build an oversized layout is logged and no tree is built; otherwise
        // Application.Quit is called and execution continues into the construction below.
        if (!IsCellCountAllowed())
        {
            if (Debug.isDebugBuild)
            {
                Debug.LogError("There are too many cells created by your subdivision options. Maximum allowed number of cells is " + (MaxCellCount - FIRST_GROUP_ID) + ". Current number of cells is " + CellCount + ".");
                return;
            }

            Application.Quit();
        }

        // The post-increment gives the root the first id, so children start at FIRST_GROUP_ID + 1.
        CellNode rootNode = new CellNode(idCounter++, CellNode.ENodeType.Root, null);
        if (YIsUpAxis)
        {
            // Center and Size are overwritten from the transform, so values set on the fields
            // beforehand are replaced.
            Center = new Vector2(transform.position.x, transform.position.y);
            Size = new Vector2(transform.localScale.x, transform.localScale.y);

            rootNode.Center = new Vector3(Center.x, Center.y, 0);
            rootNode.Size = new Vector3(Size.x, Size.y, 0);
            // TopLeft holds the minimum corner and BottomRight the maximum, e.g. center (0,0) and
            // size (10,4) give (-5,-2) and (5,2).
            rootNode.TopLeft = new Vector3(Center.x - Size.x/2,
                Center.y - Size.y/2, 0);
            rootNode.BottomRight = new Vector3(Center.x + Size.x/2,
                Center.y + Size.y/2, 0);
        }
        else
        {
            Center = new Vector2(transform.position.x, transform.position.z);
            Size = new Vector2(transform.localScale.x, transform.localScale.z);

            rootNode.Center = new Vector3(Center.x, 0, Center.y);
            rootNode.Size = new Vector3(Size.x, 0, Size.y);
            rootNode.TopLeft = new Vector3(Center.x - Size.x/2, 0,
                Center.y - Size.y/2);
            rootNode.BottomRight = new Vector3(Center.x + Size.x/2, 0,
                Center.y + Size.y/2);
        }

        CreateChildCells(rootNode, 1);

        this.Hierarchy = new CellHierarchy(rootNode);

        // Clearing the flag stops OnDrawGizmos from rebuilding on every call.
        RecreateCellHierarchy = false;
    }

    private bool IsCellCountAllowed()
    {
        int a = 1;
        int b = 1;
        // All three entries are multiplied whatever NumberOfSubdivisions is, e.g.
        // (2,2),(3,1),(1,1) give a = 6, b = 2 and CellCount = 12.
        foreach (var subdivision in Subdivisions)
        {
            a = a * (int) subdivision.x;
            b = b * (int) subdivision.y;
        }

        CellCount = a * b;

        // With MaxCellCount 250 and FIRST_GROUP_ID 1 the limit is 249.
        return CellCount <= MaxCellCount - FIRST_GROUP_ID;
    }

    private void CreateChildCells(CellNode parent, int cellLevelInHierarchy)
    {
        // Level numbers start at 1 and index Subdivisions[level - 1], so NumberOfSubdivisions must
        // not exceed the array length.
        if (cellLevelInHierarchy > NumberOfSubdivisions)
        {
            return;
        }

        int num1 = (int) Subdivisions[cellLevelInHierarchy - 1].x;
        int num2 = (int) Subdivisions[cellLevelInHierarchy - 1].y;
        // Left edge of the parent; for center x 0, size 10 and two columns, width is 5 and child
        // centers are -2.5 and 2.5.
        var originalWidth = parent.Center.x - parent.Size.x/2;
        float width = parent.Size.x/num1;

        for (int k = 0; k < num1; k++)
        {
            for (int m = 0; m < num2; m++)
            {
                float center1 = originalWidth + k*width + width/2;

                // Ids are handed out depth first: a child's whole subtree is numbered before its
                // next sibling. Only the last level makes leaves.
                CellNode childNode = new CellNode(idCounter++,
                    NumberOfSubdivisions == cellLevelInHierarchy
                        ? CellNode.ENodeType.Leaf
                        : CellNode.ENodeType.Node, parent);

                if (YIsUpAxis)
                {
                    // Based in YIsUp
                    float originalHeight = parent.Center.y - parent.Size.y/2;
                    float height = parent.Size.y/num2;
                    float center2 = originalHeight + m*height + height/2;

                    childNode.Center = new Vector3(center1, center2, 0);
                    childNode.Size = new Vector3(width, height, 0);
                    childNode.TopLeft = new Vector3(center1 - width/2,
                        center2 - height/2, 0);
                    childNode.BottomRight = new Vector3(center1 + width/2,
                        center2 + height/2, 0);
                }
                else
                {
                    // Based in YIsDown
                    float originalDepth = parent.Center.z - parent.Size.z/2;
                    // Rows divide the z extent here because the root stores its second dimension
                    // in z when Y is not up.
                    float depth = parent.Size.z/num2;
                    float center2 = originalDepth + m*depth + depth/2;

                    childNode.Center = new Vector3(center1, 0, center2);
                    childNode.Size = new Vector3(width, 0, depth);
                    childNode.TopLeft = new Vector3(center1 - width/2, 0,
                        center2 - depth/2);
                    childNode.BottomRight = new Vector3(center1 + width/2, 0,
                        center2 + depth/2);
                }

                parent.AddChild(childNode);
                CreateChildCells(childNode, cellLevelInHierarchy + 1);
            }
        }
    }

    private void DrawCells()
    {
        if (this.Hierarchy != null && this.Hierarchy.RootNode != null)
        {
            this.Hierarchy.RootNode.Draw();
        }
        else
        {
            // Without a tree, the flag makes the next OnDrawGizmos call build one.
            RecreateCellHierarchy = true;
        }
    }
}
