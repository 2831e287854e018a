/*
 * Asset holding one spell's display data and spawn settings; SpellBook and SpellInSpellBook read
 * its image, name and description for the spell book UI.
 */
using UnityEngine;

namespace Com.Teltara.MagicaeMundi
{
    public class Spell : ScriptableObject
    {
        public Sprite spell_Image;

        public string spell_name;
        public string spell_description;

        public GameObject spell_prefab;
        public GameObject spell_prefab_Mobile;
        public GameObject spell_spawn_position;

        public int powerType;

        public AnimationClip spell_animation_clip;
        public float spell_animation_speed;
        public bool spell_spawnRotation_equals_camera;
    }
}
