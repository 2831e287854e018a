using UnityEngine.SceneManagement; //Gestionar Escenas
using UnityEngine.PostProcessing;
using UnityEngine;

namespace Com.Teltara.MagicaeMundi
{
    /*Manager que gestiona la instancia de todos los Jugadores en la sala*/
    public class GameManager : Photon.PunBehaviour
    {

        /// <summary>
        /// Set in Awake to the latest instance, so a second GameManager replaces the first.
        /// </summary>
        public static GameManager Instance; //Singleton, solo puede existir una instancia de este Script
        [SerializeField]
        private PostProcessingProfile postProcessing; //Post Processo de la partida (Ubicación actual: Canvas de Game)

        //V2 - Un personaje elegido por el jugador de entre cuántros personajes posibles
        [SerializeField]
        private Transform[] spawnPositions; //Lugares de Spawn posibles donde sería reaparecer

        void Awake()
        {

            Instance = this;

        }

        //hace el spawn de los players de forma random
        void Start()
        {

            // Integer Random.Range excludes its upper bound, giving 0 to Length − 1, so at least
            // one spawn position is needed. PhotonNetwork.Instantiate loads prefabs by name, so
            // the selected character must be a loadable prefab.
            int spawn = Random.Range(0, spawnPositions.Length);

            //Incia el Spawn de este personaje en la PhotonNetwork
            GameSettings.Instance.characterInstance = PhotonNetwork.Instantiate(
                GameSettings.Instance.characterSelected.name,
                spawnPositions[spawn].position,
                Quaternion.identity,
                0);

            GameSettings.Instance.DestroyChildsInCharacterPositionForChoose(); //Desactivamos la información de Instancias anteriores

            MainCanvasManager.Instance.SetActiveMenus(false); //Desactivamos los menus de ajustes - Volvemos al juego sin menus
            MouseControl.MouseLocked = true; //Bloqueamos la pantalla - Juega en pantalla
            MouseControl.MouseVisible = false; //Hide Cursor

            //Cargamos el primer mensaje en BattleResultsMessageText (RESULTADOS / TABLERO del juego)
            BattleResultsInfoPanel.Instance.SetBattleResultsMessageText(GameWords.Instance.var_34_BattleResultsMessage01Text);

            //Cargamos la configuración de los PostProcessing del juego a nuestro personaje
            GameSettings.Instance.characterInstance.transform.Find("Third Person View").GetComponent<PostProcessingBehaviour>().profile = postProcessing;

            /*Si soy el MasterClient - Instanciamos los BOT en la partida (La instancia de un BOT se hace una única vez para todos los jugadores - Esta mejora evita incoherencias entre
             personajes sincronizados para todo el mundo) - Connect, Tablero de resultados del juego y Cámara de victoria*/

            if (PhotonNetwork.isMasterClient)
            {

                //Obtenemos los personajes disponibles para los BOT
                var botCharactersAvaiable = GameSettings.Instance.botsCharactersAvaiable;

                //instanciamos cada bot en el Mapa
                for (int i = 0; i < PlayerNetwork.Instance.botsInGame; i++)
                {

                    // Each pick is independent, so bots and the player can land on the same
                    // position.
                    spawn = Random.Range(0, spawnPositions.Length); //Elegimos una ubicación de wspawn distinta

                    // Only the master client creates bots, so each exists once in the room and is
                    // owned by the master.
                    var _botObj = PhotonNetwork.Instantiate(
                           botCharactersAvaiable[Random.Range(0, botCharactersAvaiable.Length)].name,
                           spawnPositions[spawn].position,
                           Quaternion.identity,
                           0); //Incia el Spawn de este personaje en la PhotonNetwork

                    //Agregamos a la informacion de Resultados RESULTADOS/TABLERO de Batalla los datos de este personaje enemigo
                    PlayerNetwork.Instance.AddBOTBattleResultsPanelInfo(_botObj.GetComponent<PhotonView>().viewID);

                }

            }

        }

        //Me salgo de la SalaDf de Photon PUN
        public override void OnLeftRoom()
        {

            // The flag set below is read by Launcher.OnJoinedLobby so that it leaves the
            // battle results shown here in place.
            MouseControl.MouseLocked = false; //Desbloqueamos el ratón, ya que no estamos jugando
            MouseControl.MouseVisible = true; //Volvemos a ver el cursor

            GameSettings.Instance.playerWasExitingFromBattle = true; //Ha salido de la batalla

            //Vamos al lobby desde el juego
            SceneManager.LoadScene(0);

            //Activamos los menus
            MainCanvasManager.Instance.SetActiveMenus(true);

            //Mostramos los resultados de la batalla
            MainCanvasManager.Instance.ShowMenu(MainCanvasManager.Instance.UIObjects[(int)MainCanvasManager.Menus.BattleResultsCanvas]);


        }

        //Me salgo de la sala y Menu - Llamamos a esta funcion desde Unity
        public void OnClick_LeaveMatch(){

            // OnLeftRoom runs once the room is left; scene and menu changes happen there, not
            // here.
            PhotonNetwork.LeaveRoom(true); //Abandonamos la sala en Photon PUN - Llamamos a la funcion que se ejecuta tras leaveRoom

        }

        //Carga la sala para hacer Match 1vs1 In Arena
        void LoadArena()
        {

            //Si no soy el MasterClient
            if (!PhotonNetwork.isMasterClient)
            {

                Debug.LogError("PhotonNetwork : Trying to Load a level but we are not the master Client");

            }

            Debug.Log("PhotonNetwork : Loading Level : " + PhotonNetwork.room.PlayerCount);

            //Cargamos el nivel del juego
            PhotonNetwork.LoadLevel("Scenario 1");

        }

        /*PUN Callback Methods*/

        //Esta función se ejecuta cuando OTRO Player se conecta, no cuando soy yo
        public override void OnPhotonPlayerConnected(PhotonPlayer other)
        {

            Debug.Log("OnPhotonPlayerConnected() " + other.NickName);

            //Si soy el MasterClient
            if (PhotonNetwork.isMasterClient)
            {

                Debug.Log("OnPhotonPlayerConnected isMasterClient " + PhotonNetwork.isMasterClient); //PhotonNetwork.isMasterClient == localPlayer

            }

        }

        //Esta función se ejecuta cuando OTRO Player se desconecta, no cuando soy yo
        public override void OnPhotonPlayerDisconnected(PhotonPlayer other)
        {

            Debug.Log("OnPhotonPlayerDisconnected() " + other.NickName);

            //Si soy el MasterClient
            if (PhotonNetwork.isMasterClient)
            {

                Debug.Log("OnPhotonPlayerDisonnected isMasterClient " + PhotonNetwork.isMasterClient); //PhotonNetwork.isMasterClient == localPlayer

            }

        }

    }

}
