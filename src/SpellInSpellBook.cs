/*
 * Shows its Spell asset's sprite on its own Image at Start; SpellBook reads the spell field to
 * fill slots and the info panel.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Com.Teltara.MagicaeMundi
{
    public class SpellInSpellBook : MonoBehaviour
    {
        public Spell spell;
        public Image spell_Image;

        void Start()
        {
            DisplayInformations();
        }

        void DisplayInformations()
        {
            spell_Image.sprite = spell.spell_Image;
        }
    }
}
