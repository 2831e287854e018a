/*
 * Drives the current-room panel: master-only buttons to start the match or open and close the
 * room, a leave button for everyone, and labels for map, player count, lock state and room name. A
 * single instance is kept through Instance. Labels are filled on joining a room, and the count is
 * then moved by the player connect and disconnect callbacks, but only while GameSettings marks a
 * solo battle. The lock toggle changes the room on the master and then has every client redraw its
 * lock icon by RPC.
 */
using Photon;
using UnityEngine;
using UnityEngine.UI;

namespace Com.Teltara.MagicaeMundi
{
    public class CurrentRoomCanvas : PunBehaviour
    {
        public static CurrentRoomCanvas Instance;
        /// <summary>
        /// Carries the lock-icon RPC; PUN looks up the target method on the components of this
        /// view's GameObject, so UpdateLockIconStatus must be reachable there.
        /// </summary>
        public PhotonView _photonView;

        //#USEFUL
        [SerializeField]
        private Text StartMatchButton_Text;
        [SerializeField]
        private Text StartMatchButton_TextHighlighted;
        [SerializeField]
        private Text LockRoomButton_Text;
        [SerializeField]
        private Text LockRoomButton_TextHighlighted;
        [SerializeField]
        private Text LeaveRoomButton_Text;
        [SerializeField]
        private Text LeaveRoomButton_TextHighlighted;
        [SerializeField]
        private Text AddRobotRoomButton_Text;
        [SerializeField]
        private Text AddRobotButton_TextHighlighted;
        [SerializeField]
        private Text PlayersJoinedTitle_Text;

        [SerializeField]
        private GameObject[] componentsOnlyForMasterClient;

        [SerializeField]
        private Text countPlayersText;
        /// <summary>
        /// Local tally seeded from the room's PlayerCount in OnJoinedRoom, then moved up or down by
        /// one per connect or disconnect event rather than reread.
        /// </summary>
        private int currentPlayersNumberInRoom;

        [SerializeField]
        private Text mapTextLabel;
        [SerializeField]
        private Image lockIconImage;
        [SerializeField]
        private Text roomNameTitle;


        //---------------------------------



        void Awake()
        {
            // #Important
            //use this to track this element
            if (Instance == null)
            {
                Instance = this;
            }
            else
            {
                // A later copy removes its whole GameObject, not only this component, and Instance
                // stays on the first panel.
                Destroy(gameObject);
            }
        }


        public void OnClickStartGame()
        {
            if (!PhotonNetwork.isMasterClient)
                return;

            // Closing and hiding the room before loading stops new players from joining or finding
            // it once the match scene starts.
            PhotonNetwork.room.IsOpen = false;
            PhotonNetwork.room.IsVisible = false;

            // The scene is loaded by the name of the scenario asset chosen in GameSettings.
            PhotonNetwork.LoadLevel(GameSettings.Instance.scenarioSelected.name);
        }

        public void OnClickLockRoom()
        {
            if (!PhotonNetwork.isMasterClient)
                return;

            // An open room becomes closed and the reverse; the RPC below then makes every client,
            // this one included, redraw its lock icon from the new flag.
            PhotonNetwork.room.IsOpen = !PhotonNetwork.room.IsOpen;
            _photonView.RPC("UpdateLockIconStatus",PhotonTargets.All);
        }

        public void OnClickLeaveRoom()
        {
            PhotonNetwork.LeaveRoom();
        }


        public void ConfigureCurrentRoomComponents()
        {
            if (!PhotonNetwork.isMasterClient)
                ActiveComponents(componentsOnlyForMasterClient, false);
            else
                ActiveComponents(componentsOnlyForMasterClient, true);
            
        }

        private void ActiveComponents(GameObject[] components, bool active)
        {
            foreach (GameObject component in components)
            {
                component.SetActive(active);
            }
        }


        //-------------------



        //LANGUAGE SETUP
        public void LanguageSetup(){
            StartMatchButton_Text.text           = GameWords.Instance.var_27_StartMatchButtonText;
            StartMatchButton_TextHighlighted.text= GameWords.Instance.var_27_StartMatchButtonText;

            LockRoomButton_Text.text             = GameWords.Instance.var_28_LockRoomButtonText;
            LockRoomButton_TextHighlighted.text  = GameWords.Instance.var_28_LockRoomButtonText;

            LeaveRoomButton_Text.text            = GameWords.Instance.var_29_LeaveRoomButtonText;
            LeaveRoomButton_TextHighlighted.text = GameWords.Instance.var_29_LeaveRoomButtonText;

            PlayersJoinedTitle_Text.text         = GameWords.Instance.var_30_PlayersJoinedText;

            AddRobotRoomButton_Text.text           = GameWords.Instance.var_85_AddRobotButtonText;
            AddRobotButton_TextHighlighted.text    = GameWords.Instance.var_85_AddRobotButtonText;
        }

        public override void OnJoinedRoom()
        {
            // Guards the label updates below, which all read PhotonNetwork.room.
            if (PhotonNetwork.room == null)
                return;
            
            if (GameSettings.Instance.soloBattle){
                UpdateMapTextLabel();                                
                currentPlayersNumberInRoom = PhotonNetwork.room.PlayerCount;
                UpdateCountPlayersText();
                UpdateLockIconStatus();
                UpdateRoomNameTitle();
            }
        }



        public override void OnPhotonPlayerConnected(PhotonPlayer newPlayer){
            if (GameSettings.Instance.soloBattle){
                currentPlayersNumberInRoom++;
                UpdateCountPlayersText();
            }                        
        }

        public override void OnPhotonPlayerDisconnected(PhotonPlayer otherPlayer){
            if (GameSettings.Instance.soloBattle){
                currentPlayersNumberInRoom--;
                UpdateCountPlayersText();
            }
        }

        private void UpdateMapTextLabel(){
            // The map name is read from the room's "m" custom property; a value of another type
            // makes this cast throw.
            mapTextLabel.text = (string)PhotonNetwork.room.CustomProperties["m"];
        }

        private void UpdateCountPlayersText(){
            // Three counted players in a room whose MaxPlayers is 4 show as "3 / 4".
            countPlayersText.text = currentPlayersNumberInRoom + " / " + PhotonNetwork.room.MaxPlayers;
        }

        /// <summary>
        /// The icon is visible exactly when the room is closed.
        /// </summary>
        [PunRPC]
        void UpdateLockIconStatus(){
            lockIconImage.enabled = !PhotonNetwork.room.IsOpen;
        }

        private void UpdateRoomNameTitle(){
            roomNameTitle.text = PhotonNetwork.room.Name;
        }



    }
}
