/// <summary>
/// Two-way step choice: Next is 0 and Previous is 1.
/// </summary>
public enum Direction
{
    Next,
    Previous
}
