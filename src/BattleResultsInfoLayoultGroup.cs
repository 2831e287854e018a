/*
 * Builds and updates the battle results list as a scene-wide singleton. Human players get one row
 * each from battleResultsInfoPrefab, keyed by their PhotonPlayer, and bots get rows from
 * botBattleResultsInfoPrefab, keyed by their PhotonView. Rows are parented under this object and
 * kept in two lists. The update methods search those lists to add kills to the matching row.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Com.Teltara.MagicaeMundi
{
    public class BattleResultsInfoLayoultGroup : Photon.PunBehaviour
    {
        public static BattleResultsInfoLayoultGroup Instance;

        [SerializeField]
        private GameObject battleResultsInfoPrefab;

        [SerializeField]
        private GameObject botBattleResultsInfoPrefab;

        private List<BattleResultsInfoListing> battleResultsInfoDetails = new List<BattleResultsInfoListing>();
        private List<BOTBattleResultsInfoListing> botBattleResultsInfoDetails = new List<BOTBattleResultsInfoListing>();

        void Awake()
        {
            // A second copy destroys its whole GameObject, so only the first one stays reachable
            // through Instance.
            if (Instance == null)
            {
                Instance = this;
            }
            else
            {
                Destroy(this.gameObject);
            }
        }

        public void SetNewBattleResultInfoItem(PhotonPlayer[] playersInTheRoom)
        {
            foreach (PhotonPlayer player in playersInTheRoom)
            {
                GameObject _battleResultsInfo = Instantiate(battleResultsInfoPrefab);
                // Passing false keeps the prefab's local layout values instead of its world
                // position, so the row fits inside the UI parent.
                _battleResultsInfo.transform.SetParent(transform, false);


                BattleResultsInfoListing _battleResultsInfoListing = _battleResultsInfo.GetComponent<BattleResultsInfoListing>();
                _battleResultsInfoListing.SetPlayerNameText(player.NickName);
                // Passing 0 draws the label with a total of 0, because the listing adds to its
                // count.
                _battleResultsInfoListing.SetPlayerKillsText(0);
                // This is the key that UpdateOneBattleResultInfo compares against when it looks
                // for a player's row.
                _battleResultsInfoListing.PhotonPlayer = player;

                battleResultsInfoDetails.Add(_battleResultsInfoListing);
            }
        }

        public void UpdateOneBattleResultInfo(PhotonPlayer _player, int _kills)
        {
            // Every row whose player matches gets the kills added; with no match nothing changes.
            foreach (BattleResultsInfoListing _battleResultsInfoListingItem in battleResultsInfoDetails)
            {
                if (_battleResultsInfoListingItem.PhotonPlayer == _player)
                {
                    _battleResultsInfoListingItem.SetPlayerKillsText(_kills);

                }
            }
        }

        public void SetNewBOTBattleResultInfoItem(PhotonView _botPhotonView)
        {
            GameObject _battleResultsInfo = Instantiate(botBattleResultsInfoPrefab);
            _battleResultsInfo.transform.SetParent(transform, false);


            BOTBattleResultsInfoListing _botBattleResultsInfoListing = _battleResultsInfo.GetComponent<BOTBattleResultsInfoListing>();
            // The view must be set before ConfigurePlayerNameText, which reads its view ID to
            // build the name.
            _botBattleResultsInfoListing._photonView = _botPhotonView;
            _botBattleResultsInfoListing.ConfigurePlayerNameText();
            _botBattleResultsInfoListing.SetPlayerKillsText(0);

            botBattleResultsInfoDetails.Add(_botBattleResultsInfoListing);
        }

        public void UpdateOneBOTBattleResultInfo(PhotonView _pv, int _kills)
        {
            foreach (BOTBattleResultsInfoListing _botBattleResultsInfoListingItem in botBattleResultsInfoDetails)
            {
                // Matches by PhotonView reference, and _kills is added to the row's total, not
                // assigned.
                if (_botBattleResultsInfoListingItem._photonView == _pv)
                {
                    _botBattleResultsInfoListingItem.SetPlayerKillsText(_kills);
                }
            }
        }
    }
}
