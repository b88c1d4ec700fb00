// Stand-in for Unity's UnityEngine.Rendering.ShadowCastingMode (present so the namespace resolves).
namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode
    {
    }
}
