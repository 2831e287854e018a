// Stand-in for Unity's Post Processing Stack v1 (UnityEngine.PostProcessing): the profile a camera uses.
namespace UnityEngine.PostProcessing
{
    /// <summary>A post-processing settings asset (blank).</summary>
    public class PostProcessingProfile : ScriptableObject
    {
    }

    public class PostProcessingBehaviour : MonoBehaviour
    {
        public PostProcessingProfile profile;
    }
}
