/*
 * Adds battle update messages to a UI list. Each call makes a row from the prefab, puts it first
 * among the children, sets its text and records it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Com.Teltara.MagicaeMundi
{
    public class BattleUpdatesLayoutGroup : MonoBehaviour
    {
        [SerializeField]
        private GameObject _battleUpdatesPrefab;

        private GameObject battleUpdatesPrefab { get => _battleUpdatesPrefab;}

        private List<BattleUpdatesListing> _battleUpdatesDetails = new List<BattleUpdatesListing>();

        private List<BattleUpdatesListing> BattleUpdatesDetails { get => _battleUpdatesDetails; }

        public void SetNewUpdate(string updateText)
        {
            GameObject _battleUpdatesObj = Instantiate(battleUpdatesPrefab);
            _battleUpdatesObj.transform.SetParent(transform, false);

            // Moving to first sibling puts each new row ahead of all older ones in the hierarchy,
            // so the newest comes first.
            _battleUpdatesObj.transform.SetAsFirstSibling();

            BattleUpdatesListing _battleUpdatesListing = _battleUpdatesObj.GetComponent<BattleUpdatesListing>();
            _battleUpdatesListing.SetBattleUpdatesText(updateText);

            BattleUpdatesDetails.Add(_battleUpdatesListing);
        }
    }
}
