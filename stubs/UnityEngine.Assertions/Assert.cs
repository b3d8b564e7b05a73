// Stand-in for Unity's UnityEngine.Assertions namespace: DitheringEffect imports it and calls nothing.
namespace UnityEngine.Assertions
{
}
