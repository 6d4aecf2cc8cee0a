// Stand-in for SmoothFollow, the engine's standard camera-follow script: a plain behaviour, since
// the game only switches it off.
public class SmoothFollow : UnityEngine.MonoBehaviour
{
}
