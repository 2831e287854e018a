/*
 * Coordinates loading the match scene across Photon clients from one persistent instance. When the
 * master loads the map named in room property "m", it reports itself and tells the others to load.
 * Every client reports back to the master, which counts arrivals. Once all players are in, it
 * flags the scene ready everywhere, sends each player to the others for health tracking, and
 * starts the results panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


namespace Com.Teltara.MagicaeMundi
{
    public class PlayerNetwork : MonoBehaviour
    {
        #region VARIABLES

        // Controller Script for Player Network
        public static PlayerNetwork Instance;

        // Where the instance of PhotonView is saved
        private PhotonView PhotonView;

        private int playersInGame;

        // How many BOTs is in the BattleMatch.
        public int botsInGame = 0;

        // Confirm that all the players are in the same scene
        public bool allPlayersAreInTheScene = false;

        // List that stores the players in a specific match
        private List<PhotonPlayer> photonPlayers = new List<PhotonPlayer>();

        #endregion

        // Metodo awake, primeiro a executar o script
        private void Awake()
        {
            // A later copy is destroyed and returns before subscribing, so only the first instance
            // handles sceneLoaded.
            if (Instance == null)
            {
                Instance = this;
            }
            else
            {
                Destroy(gameObject);
                return;
            }

            PhotonView = GetComponent<PhotonView>();
            SceneManager.sceneLoaded += OnSceneFinishedLoading;

        }

        private void OnSceneFinishedLoading(Scene scene, LoadSceneMode mode)
        {
            // Returns before touching the audio manager or PhotonNetwork.room in the Launcher
            // scene.
            if(scene.name == "Launcher") { return; }

            MainCanvasAudioManager.Instance.StopPlayAllAudios();

            // Only the map scene named by room property "m" starts the handshake.
            if (scene.name == (string)PhotonNetwork.room.CustomProperties["m"]) {
                if(PhotonNetwork.isMasterClient) {
                    MasterLoadedGame();
                } else {
                    NonMasterLoadedGame();
                }
            }
        }

        private void MasterLoadedGame() {
            // The master reports to itself through the same RPC, so its own arrival is counted by
            // the same code as everyone else's.
            PhotonView.RPC("RPC_LoadedGameScene", PhotonTargets.MasterClient, PhotonNetwork.player);
            PhotonView.RPC("RPC_LoadGameOthers", PhotonTargets.Others);
        }

        private void NonMasterLoadedGame() {
            PhotonView.RPC("RPC_LoadedGameScene", PhotonTargets.MasterClient, PhotonNetwork.player);
        }

        #region PUN_RPCs

        [PunRPC]
        private void RPC_LoadGameOthers()
        {
            PhotonNetwork.LoadLevel((string)PhotonNetwork.room.CustomProperties["m"]);
        }

        [PunRPC]
        private void RPC_LoadedGameScene(PhotonPlayer photonPlayer)
        {
            PlayerManager.Instance.AddPlayerStats(photonPlayer);
            photonPlayers.Add(photonPlayer);
            // The count is compared with the live player list, e.g. with 3 players the third
            // report completes the round. playersInGame is reset to 0 afterwards.
            playersInGame++;
            print("PhotonNetwork.playerList.Length "+PhotonNetwork.playerList.Length+" PlayersInGame "+playersInGame);
            if(playersInGame == PhotonNetwork.playerList.Length)
            {
                print("All players are in the game scene.");
                PhotonView.RPC("RPC_AllPlayersAreInScene", PhotonTargets.All);
                foreach(PhotonPlayer p in photonPlayers) {
                    // Sent to others only, because the master already added each player as their
                    // report arrived.
                    PhotonView.RPC("RPC_AddPlayerStatsInOthers", PhotonTargets.Others, p);
                }

                PhotonView.RPC("RPC_StartBattleResultsPanelInfo", PhotonTargets.All);
                playersInGame = 0;
            }
        }

        [PunRPC]
        private void RPC_AddPlayerStatsInOthers(PhotonPlayer photonPlayer)
        {
            PlayerManager.Instance.AddPlayerStats(photonPlayer);
        }

        [PunRPC]
        private void RPC_StartBattleResultsPanelInfo()
        {
            BattleResultsInfoLayoultGroup.Instance.SetNewBattleResultInfoItem(PhotonNetwork.playerList);
        }

        public void AddBOTBattleResultsPanelInfo(int _viewID)
        {
            PhotonView.RPC("RPC_AddBOTBattleResultsPanelInfo", PhotonTargets.All, _viewID);
        }

        [PunRPC]
        private void RPC_AddBOTBattleResultsPanelInfo(int _viewID)
        {
            BattleResultsInfoLayoultGroup.Instance.SetNewBOTBattleResultInfoItem(PhotonView.Find(_viewID));
            // Photon treats owner ID 0 as the scene, so the bot is no longer owned by the client
            // that created it.
            PhotonView.Find(_viewID).TransferOwnership(0);
        }

        [PunRPC]
        private void RPC_CreatePlayer()
        {
            PhotonNetwork.Instantiate(GameSettings.Instance.characterSelected.name, new Vector3(0f, 5f, 0f), Quaternion.identity, 0);
        }

        [PunRPC]
        private void RPC_AllPlayersAreInScene()
        {
            allPlayersAreInTheScene = true;
        }

        #endregion
    }
}
