/*
 * Gives a non-playable character a random idle animation at start by wrapping its animator in an
 * override controller and replacing the Idle clip.
 */
using UnityEngine;

namespace Com.Teltara.MagicaeMundi
{
    public class StaticCharacterController : MonoBehaviour
    {
        // Variable to control animations
        private Animator anim;

        // AnimatorOverrideController to perform different animations at cermaninas moments
        [SerializeField]
            private AnimatorOverrideController animatorOverrideController;

        // Array of aleatory idle animations
        [SerializeField]
            private AnimationClip[] idle_Animations;

        private void Start()
        {
            anim = gameObject.GetComponent<Animator>();
            SetupAnimations();
        }

        private void SetupAnimations()
        {
            // The inspector value is replaced by a fresh override built from the current
            // controller, so each object overrides its own copy. Idle must match a clip in that
            // controller.
            animatorOverrideController = new AnimatorOverrideController(anim.runtimeAnimatorController);
            anim.runtimeAnimatorController = animatorOverrideController;

            animatorOverrideController["Idle"] = idle_Animations[Random.Range(0, idle_Animations.Length)];
        }
    }
}
