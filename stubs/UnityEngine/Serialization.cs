// Stand-in for Unity's UnityEngine.Serialization namespace, named by a script's using line.
namespace UnityEngine.Serialization
{
}
