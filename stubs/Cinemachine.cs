// A stand-in for Cinemachine: only the camera priority that the scripts set.
using UnityEngine;

namespace Unity.Cinemachine
{
    public class CinemachineCamera : MonoBehaviour
    {
        /// <summary>
        /// The live camera is the one with the highest priority.
        /// </summary>
        public int Priority;
    }
}
