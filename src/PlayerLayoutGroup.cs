/*
 * Keeps the room's player list UI in step with the Photon room: one PlayerListing row per human
 * and one BOTPlayerListing row per robot, all parented under playerLayoutGroupGameObject. Human
 * rows are rebuilt on joining a solo-battle room, then added or removed by connect and disconnect
 * callbacks. Robots exist only as local rows keyed by an integer ID. The master adds them and
 * pushes its whole robot list to the others by RPC, while removals are broadcast to all clients.
 * PlayerNetwork.Instance.botsInGame is set to the robot count whenever a robot is added or
 * removed.
 */
using System.Collections.Generic;
using Photon;
using UnityEngine;

namespace Com.Teltara.MagicaeMundi
{
    public class PlayerLayoutGroup : PunBehaviour
    {

        [SerializeField]
        private PhotonView _photonView;
        [SerializeField]
        private GameObject playerLayoutGroupGameObject;
        [SerializeField]
        private GameObject playerListingPrefab;


        private List<PlayerListing> playerListings = new List<PlayerListing>();

        public List<BOTPlayerListing> botPlayerListings = new List<BOTPlayerListing>();
        [SerializeField]
        private GameObject botPlayerListingPrefab;

        /// <summary>
        /// Source of new robot IDs. It goes up by one per added robot and is reset to zero only on
        /// joining a solo-battle room, so kicked IDs are not reused: adding three robots gives 1, 2
        /// and 3, and kicking 2 then adding again gives 4.
        /// </summary>
        private int botsAdded;


        public override void OnJoinedRoom(){
            // The "sb" custom property is unboxed as bool; a missing or non-bool value throws
            // here, before any cleanup below runs.
            GameSettings.Instance.soloBattle = (bool)PhotonNetwork.room.CustomProperties["sb"];
            // Every room starts with no robots, a two-team room too.
            PlayerNetwork.Instance.botsInGame = 0;
            RPC_CleanBOTList();

            if(GameSettings.Instance.soloBattle){
                botsAdded = 0;    
                // Rows go both through the tracked list and by destroying every child of the
                // container, so untracked leftovers are removed too.
                RPC_CleanPlayerList();
                foreach (Transform child in playerLayoutGroupGameObject.transform)
                {
                    Destroy(child.gameObject);
                }
                MainCanvasManager.Instance.ShowMenu(MainCanvasManager.Instance.UIObjects[(int)MainCanvasManager.Menus.CurrentRoomCanvas]);
                CurrentRoomCanvas.Instance.ConfigureCurrentRoomComponents();
                foreach (PhotonPlayer _photonPlayer in PhotonNetwork.playerList)
                {
                    PlayerJoinedRoom(_photonPlayer);
                }
                
            }
        }


        public override void OnMasterClientSwitched(PhotonPlayer newMasterClient)
        {            
            // This callback runs on every remaining client, so all of them leave once the master
            // changes.
            PhotonNetwork.LeaveRoom();
        }


        public override void OnPhotonPlayerConnected(PhotonPlayer photonPlayer){
            PlayerJoinedRoom(photonPlayer);
            // Each newcomer triggers a full robot resync from the master, so the new client
            // receives every existing robot row.
            SyncBOTsWithOthers();    
        }

        private void SyncBOTsWithOthers(){
            if (PhotonNetwork.isMasterClient){
                // Others first drop all their robot rows, then get one add RPC per robot ID in the
                // master's list order; the ID check in RPC_AddBOTsInRoom makes repeated IDs
                // harmless.
                _photonView.RPC("RPC_CleanBOTList",PhotonTargets.Others);
                foreach (BOTPlayerListing _botPlayerListing in botPlayerListings)
                {
                    _photonView.RPC("RPC_AddBOTsInRoom",PhotonTargets.Others, _botPlayerListing.botID);
                }
            }
        }

        [PunRPC]
        private void RPC_AddBOTsInRoom(int _botID){
            int index = botPlayerListings.FindIndex(x => x.botID == _botID);
            if (index != -1){
                return;
            }

            GameObject go = Instantiate(botPlayerListingPrefab);
            go.transform.SetParent(playerLayoutGroupGameObject.transform,false);

            BOTPlayerListing botPlayerListing = go.GetComponent<BOTPlayerListing>();
            botPlayerListing.botID = _botID;
            botPlayerListing.ConfigureName();
            botPlayerListing.ConfigureKickPlayerButton();
            // Assigning this after ConfigureKickPlayerButton still works, because the kick
            // listener reads playerLayoutGroup only when clicked.
            botPlayerListing.playerLayoutGroup = this;
            botPlayerListings.Add(botPlayerListing);
            PlayerNetwork.Instance.botsInGame = botPlayerListings.Count;
        }



        public override void OnPhotonPlayerDisconnected(PhotonPlayer photonPlayer){
            PlayerLeftRoom(photonPlayer);
        }

        private void PlayerJoinedRoom(PhotonPlayer photonPlayer){
            if (photonPlayer == null)
                return;

            // Any existing row for the same player is removed first, so calling this twice for one
            // player leaves a single row.
            PlayerLeftRoom(photonPlayer);
            GameObject go = Instantiate(playerListingPrefab);
            go.transform.SetParent(playerLayoutGroupGameObject.transform,false);

            PlayerListing playerListing = go.GetComponent<PlayerListing>();
            playerListing.ApplyPhotonPlayer(photonPlayer);
            playerListing.ConfigureKickPlayerButton();

            playerListings.Add(playerListing);
        }

        private void PlayerLeftRoom(PhotonPlayer photonPlayer)
        {
            int index = playerListings.FindIndex(x => x._photonPlayer == photonPlayer);
            if (index != -1)
            {
                Destroy(playerListings[index].gameObject);
                playerListings.RemoveAt(index);
            }
        }


        //BOTS

        public void BOTPlayerJoinRoom(){  
            // The cap depends on platform: with a limit of 3, a fourth add finds Count 3, plays
            // audio source 2 and adds nothing.
            if (GameSettings.Instance.gameForMobiles && botPlayerListings.Count>=GameSettings.Instance.maxNumberBOTAllowedMobile){                
                MainCanvasAudioManager.Instance.StartPlayAudio(MainCanvasAudioManager.Instance.audioSources[2]);
                return;
            }
            else if (!GameSettings.Instance.gameForMobiles && botPlayerListings.Count>=GameSettings.Instance.maxNumberBOTAllowedPC){                
                MainCanvasAudioManager.Instance.StartPlayAudio(MainCanvasAudioManager.Instance.audioSources[2]);
                return;
            }

            botsAdded++;
            GameObject go = Instantiate(botPlayerListingPrefab);
            go.transform.SetParent(playerLayoutGroupGameObject.transform,false);

            BOTPlayerListing botPlayerListing = go.GetComponent<BOTPlayerListing>();
            botPlayerListing.botID = botsAdded;
            botPlayerListing.ConfigureName();
            botPlayerListing.ConfigureKickPlayerButton();
            botPlayerListing.playerLayoutGroup = this;
            botPlayerListings.Add(botPlayerListing);
            PlayerNetwork.Instance.botsInGame = botPlayerListings.Count;

            SyncBOTsWithOthers();
        }

        public void BOTPlayerLeftRoom(int _botID){      
            // Sent to All, this client included, so every list removes the robot through the same
            // RPC path.
            _photonView.RPC("RPC_BOTPlayerLeftRoom",PhotonTargets.All, _botID);
        }

        [PunRPC]
        private void RPC_BOTPlayerLeftRoom(int _botID){
            int index = botPlayerListings.FindIndex(x => x.botID == _botID);
            if (index != -1){                
                Destroy(botPlayerListings[index].gameObject);
                botPlayerListings.RemoveAt(index);
            }
            // The count is refreshed even when the ID was not found.
            PlayerNetwork.Instance.botsInGame = botPlayerListings.Count;
        }





        //-----------RPC--------------

        [PunRPC]
        public void RPC_CleanPlayerList()
        {           
            // Walks backwards so RemoveAt never shifts an entry not yet visited.
            for (int i = playerListings.Count - 1; i >= 0; i--)
            {
                Destroy(playerListings[i].gameObject);
                playerListings.RemoveAt(i);
            }
        }

        [PunRPC]
        private void RPC_CleanBOTList()
        {           
            for (int i = botPlayerListings.Count - 1; i >= 0; i--)
            {
                Destroy(botPlayerListings[i].gameObject);
                botPlayerListings.RemoveAt(i);
            }
        }


    }
}
