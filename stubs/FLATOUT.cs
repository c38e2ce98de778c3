// Stand-in for the FLATOUT effect engine: its root component (FLATOUT.Main.FlRoot), which a
// FLATOUT effect carries on its "MOT_root" child. Nothing is played.
using UnityEngine;

namespace FLATOUT.Main
{
	public class FlRoot : MonoBehaviour
	{
	}
}
