// Stand-in for ProFlares.SpinInput, the camera-orbit script of a lens-flare kit: a plain
// behaviour, since the game only switches it off.
namespace ProFlares
{
	public class SpinInput : UnityEngine.MonoBehaviour
	{
	}
}
