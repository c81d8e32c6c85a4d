// Stand-in for the metaio SDK's metaioTracker: the scene object bound to a tracked coordinate system.
using UnityEngine;

namespace metaio
{
    public class metaioTracker : MonoBehaviour
    {
        public int cosID;
    }
}
