/*
 * Holds one battle update row and writes the given text into its label unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Com.Teltara.MagicaeMundi
{
    public class BattleUpdatesListing : MonoBehaviour
    {
        [SerializeField]
        private Text _battleUpdatesText;

        private Text BattleUpdatesText { get => _battleUpdatesText; }

        public void SetBattleUpdatesText(string text)
        {
            this.BattleUpdatesText.text = text;
        }
    }
}
