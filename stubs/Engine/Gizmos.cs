// Stand-in for Unity's Gizmos: editor drawing, which draws nothing here (there is no renderer).
namespace UnityEngine
{
    public static class Gizmos
    {
        public static Color color { get; set; }

        public static void DrawSphere(Vector3 center, float radius)
        {
        }
    }
}
