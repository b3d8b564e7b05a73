// Stand-in for the Beautify image-effect asset (BeautifyEffect): the profile asset EnhancementAssigner
// holds a reference to; nothing is drawn.
using UnityEngine;

namespace BeautifyEffect
{
    public class BeautifyProfile : ScriptableObject
    {
    }
}
