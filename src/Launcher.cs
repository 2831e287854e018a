using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Steamworks;

namespace Com.Teltara.MagicaeMundi
{

    /*Conecta el jugador a un servidor de Photon*/
    public class Launcher : Photon.PunBehaviour
    {

        #region Public Variables

        //Game Debug
        public PhotonLogLevel Loglevel = PhotonLogLevel.Informational;

        #endregion

        #region Private Variables
        /// <summary>
        /// Handle to the ping loop, so a new connection can stop the old loop before starting
        /// another.
        /// </summary>
        Coroutine m_pingCoroutine;
        public static Launcher Instance;

        ExitGames.Client.Photon.Hashtable m_playerCustomProperties = new ExitGames.Client.Photon.Hashtable();

        #endregion

        #region Steam variables

        /// <summary>
        /// When set, connecting to a chosen region signs in with a Steam ticket; the best-server
        /// path never does.
        /// </summary>
        public bool steamEnabled; //Velamos por si no se libra la acutalizaación - compatibilidad con emuladores//Usar VPS
        /// <summary>
        /// Filled by GetSteamAuthTicket and kept so OnConnectedToPhoton can cancel the ticket once
        /// it has been used.
        /// </summary>
        HAuthTicket hAuthTicket;//Autenticación para poder establecer la conexión en PhotonNetwork

        #endregion

        #region MonoBehaviour CALLBACKS

        /// <summary>
        /// MonoBehaviour method called on GameObject by Unity during early initialization phase.
        /// </summary>
        void Awake()
        {

            if (Instance == null)
            {

                Instance = this;

            }
            else
            {

                Destroy(gameObject);

            }

            // Photon keeps clients with different versions apart, so a build with a different
            // Application.version sees only its own rooms.
            _gameVersion = Application.version; //Current version

            // With auto join off, OnConnectedToMaster joins the default lobby itself.
            PhotonNetwork.autoJoinLobby = false; //False in Game Play - For debug we put this variable true to let the user debug controls UI Lib, Publish the room and first game PLay controls i.e.

            //Game Debug 
            PhotonNetwork.logLevel = Loglevel; //PhotonLogLevel.Informational;

        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Start the connection process. 
        /// - if not yet connected, Connect this application instance to Photon Cloud Network
        /// </summary>

        //PhotonNetwork PUN - Example PDF Chapter 3
        public void Connect()
        {

            MainCanvasManager.Instance.ShowMenu(MainCanvasManager.Instance.UIObjects[(int)MainCanvasManager.Menus.LoadingCanvas]); //Mostramos el Menu Conectandose bussqueda de servidor

            // if not yet connected, we initiate the connection to the server.
            if (!PhotonNetwork.connected)
            {

                //Si nunca nos hemos unido a la sala (Seleccionado ninguna region disponible - El usuario no ha seleccionado una Region Disponible)
                if (GameSettings.Instance.regionSelected == CloudRegionCode.none)
                {

                    // Region none means no region was chosen, and this path sets no Steam
                    // authentication.
                    PhotonNetwork.ConnectToBestCloudServer(_gameVersion);

                }
                else //Quiero unirme a una sala en concreto
                {

                    if(steamEnabled){

                        // Authentication in Game
                        PhotonNetwork.AuthValues = new AuthenticationValues();
                        PhotonNetwork.AuthValues.AuthType = CustomAuthenticationType.Steam;
                        // The ticket travels as a hex string under the "ticket" parameter.
                        PhotonNetwork.AuthValues.AddAuthParameter("ticket", GetSteamAuthTicket(out hAuthTicket));
                        PhotonNetwork.playerName = SteamFriends.GetPersonaName();

                    }

                    PhotonNetwork.ConnectToRegion(GameSettings.Instance.regionSelected, _gameVersion);

                }

            }

        }

        #endregion

        #region PUN CALLBACKS

        /*PUN CALLBACKS METHODS implementation*/

        /// <summary>
        /// Called after the connection to the master is established and authenticated.
        /// </summary>
        public override void OnConnectedToMaster()
        {

            Debug.Log("DemoAnimator/Launcher: OnConnectedToMaster() was called by PUN");

            // Scene loads are not synced through Photon, so each client loads its own scene.
            PhotonNetwork.automaticallySyncScene = false; //We won't sunc the Arena, but the game scene!

            PhotonNetwork.JoinLobby(TypedLobby.Default);

            //Desactualizamos la latencia de nuestro Player
            if (m_pingCoroutine != null)
            {

                // A new ping loop starts on every master connection, and the old one is stopped so
                // two never run at once.
                StopCoroutine(m_pingCoroutine);

            }

            m_pingCoroutine = StartCoroutine(C_SetPing());

        }

        /// <summary>
        /// Called after disconnecting from the Photon server.
        /// </summary>
        /// 

        //Si se desconecta de Photon cambiamos el panel a StartGame
        public override void OnDisconnectedFromPhoton()
        {

            MainCanvasManager.Instance.ShowMenu(MainCanvasManager.Instance.UIObjects[(int)MainCanvasManager.Menus.StartGame]); //Mostramos el Menu Start Game

            Debug.LogWarning("DemoAnimator/Launcher: OnDisconnectedFromPhoton() was called by PUN");

        }

        public override void OnJoinedRoom()
        {

            Debug.Log("DemoAnimator/Launcher: OnJoinedRoom() called by PUN. Now this client is in a room.");

        }

        #region Unity

        //Nos unimos al Lobby
        public override void OnJoinedLobby()
        {

            Debug.Log("DemoAnimator/Launcher: OnJoinedLobby() called by PUN. Now this client is in a Lobby.");

            //Enviamos al player a unirse a una sala
            if (!PhotonNetwork.inRoom)
            {

                //Si el jugador NO ha salido de la batalla, mostramos el menu multijugador
                if(!GameSettings.Instance.playerWasExitingFromBattle){

                    // Shown only on a normal lobby join. After leaving a battle,
                    // GameManager.OnLeftRoom has already shown the battle results, so the flag
                    // is just cleared.
                    MainCanvasManager.Instance.ShowMenu(MainCanvasManager.Instance.UIObjects[(int)MainCanvasManager.Menus.LobbyCanvas]);

                }else{

                    GameSettings.Instance.playerWasExitingFromBattle = false;

                }

            }

        }

        #endregion

        #endregion

        #region Private Methods

        IEnumerator C_SetPing() //Customize players properties - Connect to a String Result of GetPing
        {

            while (PhotonNetwork.connected)
            {

                // Runs every 5 seconds while connected, so others see latency at most about 5 s
                // old; the loop ends by itself on disconnect.
                m_playerCustomProperties["Ping"] = PhotonNetwork.GetPing();
                PhotonNetwork.player.SetCustomProperties(m_playerCustomProperties, null, false); //Updates the Ping in MsPauseUi: Multiplayer
                yield return new WaitForSeconds(5);

            }

        }

        public string GetSteamAuthTicket(out HAuthTicket hAuthTicket)
        {

            // 1024 bytes is the buffer offered to Steam, and it is then trimmed to the length
            // Steam reports.
            byte[] ticket = new byte[1024];
            uint ticketSize;
            hAuthTicket = SteamUser.GetAuthSessionTicket(ticket, ticket.Length, out ticketSize);
            System.Array.Resize(ref ticket, (int)ticketSize);
            System.Text.StringBuilder _stringBuilder = new System.Text.StringBuilder();
            for (int i = 0; i < ticketSize; i++)
            {

                // Two lowercase hex digits per byte, so bytes 0x0A, 0xFF become "0aff" and the
                // string is twice the ticket length.
                _stringBuilder.AppendFormat("{0:x2}", ticket[i]);

            }

            return _stringBuilder.ToString();

        }

        public override void OnConnectedToPhoton()
        {

            if (steamEnabled)
            {

                // Runs once the connection is made, when the ticket has served its purpose.
                SteamUser.CancelAuthTicket(hAuthTicket);

            }

        }

        public override void OnCustomAuthenticationFailed(string debugMessage)
        {

            print("PRINT" + debugMessage);

        }

        #endregion

        #region Public Fields

        /// <summary>
        /// Keep track of the current process. Since connection is asynchronous and is based on several callbacks from Photon, 
        /// we need to keep track of this to properly adjust the behavior when we receive call back by Photon.
        /// Typically this is used for the OnConnectedToMaster() callback.
        /// </summary>
        bool isConnecting;


        /// <summary>
        /// This client's version number. Users are separated from each other by gameversion (which allows you to make breaking changes).
        /// </summary>
        string _gameVersion;

        #endregion

    }

}
