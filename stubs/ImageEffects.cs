// Stand-in for the Standard Assets image effects, drawn by the renderer: behaviours that are only enabled or not.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	public class Antialiasing : MonoBehaviour { }

	public class BloomOptimized : MonoBehaviour { }
}
