using UnityEngine;

namespace Com.Teltara.MagicaeMundi
{
    /// <summary>
    /// Serializable so Unity can show and save the array in the Inspector.
    /// </summary>
    [System.Serializable]
    public class ScenarioMask
    {

        public int sceneMaskID;
        public UnityEngine.Object sceneMask;

    }

    /*PUN 
    (Information about the game - Local Environment FOR DEVELOP) - 
    (Si juegas en local usa estas variables pero si juegas en TESTING o Master has de configurar el juego en la PhotonNetwork)*/
    public class GameSettings : MonoBehaviour
    {

        /// <summary>
        /// The first instance wins, and later ones are destroyed in Awake.
        /// </summary>
        public static GameSettings Instance;

        public bool gameForMobiles;

        //El escenario
        public Scenario[] ScenariosInTheGame; //Lista de todos los escenarios del juego
        public Scenario scenarioSelected; //Escenario seleccionado

        public UnityEngine.Object characterSelected; //Que personaje esta en el terreno ;D 
        public GameObject characterInstance; //La instancia del personaje actual
        public UnityEngine.Object[] charactersForChoose; //Lista de personajes para elegir
        public GameObject characterPositionForChoose; //Parent de personajes a elegir en Personajes.cs

        //Nombre de la Room
        public string roomToJoinName;
        public string roomToCreateName;

        //Health En juego
        public float defaultMaxHealthCharacters;

        [SerializeField]
        private GameObject playerManager; //Lo usamos para desactivar nuestro personaje cuando realicemos pruebas en local

        //Players Debug
        public string numMinPlayersInRoom;
        public string numMaxPlayersInRoom;
        public PhotonRegion[] avaiablePhotonRegions; //Lista de Regiones disponibles para usar por los jugadores

        public bool playerWasExitingFromBattle;

        //Información sobre el player
        public bool soloBattle; 
        public bool playerWinMatch; 

        //Information about the game
        //Prefabs de todos los BOT con los que podremos jugar 
        public GameObject[] botsCharactersAvaiable; //Players bots disponibles en el juego
        public int maxNumberBOTAllowedPC;
        public int maxNumberBOTAllowedMobile;

        /// <summary>
        /// none makes Launcher.Connect pick the best cloud server. Any other value connects to that
        /// region, with Steam sign-in if enabled.
        /// </summary>
        public CloudRegionCode regionSelected = CloudRegionCode.none; //Region seleccionada

        public void SetScenarioSelected(Scenario scenario)
        {

            this.scenarioSelected = scenario;

        }

        public void SetCharacterSelected(Object _character)
        {

            this.characterSelected = _character;

        }

        void Awake()
        {

            if (Instance == null)
            {

                Instance = this;
            }
            else
            {

                // Destroy takes effect at the end of the frame, so the rest of Awake still runs on
                // the duplicate but changes only its own fields. ScenariosInTheGame and
                // charactersForChoose must not be empty.
                Destroy(gameObject);
            }

            //Get random scenario of all scenarios in the game
            scenarioSelected = ScenariosInTheGame[Random.Range(0, ScenariosInTheGame.Length)];

            soloBattle = true;
            playerWinMatch = false;

            //Get a random skin for the character

            //V2 With the character prefab
            characterSelected = charactersForChoose[Random.Range(0, charactersForChoose.Length)];

        }

        void Start()
        {

            playerManager.SetActive(true);

        }

        //Desactivamos la información de Instancias anteriores
        public void DestroyChildsInCharacterPositionForChoose(){

            // Destroy is deferred to the end of the frame, so the child list does not change while
            // this loop runs.
            foreach (Transform child in characterPositionForChoose.transform)
            {
                // DESTROYING GAME OBJECTS UNDER A GIVEN PARENT 
                Destroy(child.gameObject);
            }

        }

    }

}
