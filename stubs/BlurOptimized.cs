// Stand-in for the camera blur effect of the engine's standard assets: a component the scripts
// switch on and off; nothing is drawn.
namespace UnityStandardAssets.ImageEffects
{
    public class BlurOptimized : UnityEngine.MonoBehaviour { }
}
