// Stand-in for PolyNav's PolyNav2D: the walkable map an agent moves on (added to the path's collider
// object). Here it holds no path data; agents walk straight to their destination.
using UnityEngine;

namespace PolyNav
{
    public class PolyNav2D : MonoBehaviour
    {
    }
}
