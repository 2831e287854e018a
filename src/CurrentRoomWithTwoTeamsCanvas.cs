/*
 * Drives the two-team room screen, which shows the map, room name, player count and lock state. It
 * also gives the master client start, lock and leave controls. OnJoinedRoom fills the labels from
 * the current room unless soloBattle is set. After that, the player counter changes only through
 * the connect and disconnect callbacks, which add or subtract one instead of re-reading the room.
 * Lock changes reach every client by RPC, and ConfigureCurrentRoomComponents hides the master-only
 * controls from other players.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Com.Teltara.MagicaeMundi
{
	public class CurrentRoomWithTwoTeamsCanvas : Photon.PunBehaviour
	{
		public static CurrentRoomWithTwoTeamsCanvas Instance;

		public PhotonView PhotonView;

		//Room Components
		[SerializeField] Text StartMatchButton_TextHighlighted;
		[SerializeField] Text StartMatchButton_Text;
        [SerializeField] Text LockRoomButton_Text;
        [SerializeField] Text LockRoomButton_TextHighlighted;
        [SerializeField] Text LeaveRoomButton_Text;
		[SerializeField] Text LeaveRoomButton_TextHighlighted;
		[SerializeField] Text PlayersTeamATitle_Text;
		[SerializeField] Text PlayersTeamBTitle_Text;
		[SerializeField] GameObject[] componentsOnlyForMasterClient;
		[SerializeField] Text countPlayersText;
		private int currentPlayersNumberInRoom;
		[SerializeField] Text mapTextLabel;
		[SerializeField] Image lockIconImage;
		[SerializeField] Text roomNameTitle;


		private void Awake()
		{
            if (CurrentRoomWithTwoTeamsCanvas.Instance == null)
				{
						CurrentRoomWithTwoTeamsCanvas.Instance = this;
				}
				else
				{
				Destroy(gameObject);
			}
		}


		public void OnClickStartGame()
		{
			if (!PhotonNetwork.isMasterClient) return; //Carefull! --> https://doc.photonengine.com/en-us/pun/v2/getting-started/pun-intro#review_basics~
			// Closing and hiding the room first stops new players from joining it or finding it in
			// the lobby list while the scenario scene loads.
			PhotonNetwork.room.IsOpen = false;
			PhotonNetwork.room.IsVisible = false;
			PhotonNetwork.LoadLevel(GameSettings.Instance.scenarioSelected.name); 
		}

		public void OnClickLockRoom()
		{
			if (!PhotonNetwork.isMasterClient) return; //Carefull! --> https://doc.photonengine.com/en-us/pun/v2/getting-started/pun-intro#review_basics~
			PhotonNetwork.room.IsOpen = !PhotonNetwork.room.IsOpen;
			// Visibility follows the open state, so a locked room drops out of lobby lists and
			// comes back when unlocked. The RPC goes to All, so the sender's own icon also
			// updates.
			PhotonNetwork.room.IsVisible = PhotonNetwork.room.IsOpen;
			PhotonView.RPC("UpdateLockIconStatus", PhotonTargets.All);
		}

		public void OnClickLeaveRoom()
		{
			PhotonNetwork.LeaveRoom(true);
		}


		/// <summary>
		/// Reads who is master, so it only makes sense inside a room;
		/// PlayerLayoutGroupTwoTeams.OnJoinedRoom calls it after showing this canvas.
		/// </summary>
		public void ConfigureCurrentRoomComponents()
		{
			if(!PhotonNetwork.isMasterClient)
			{
				ActiveComponents(componentsOnlyForMasterClient, false);
				return;
			}
			ActiveComponents(componentsOnlyForMasterClient, true);
			return;
		}

		void ActiveComponents(GameObject[] components, bool active)
		{
			foreach (GameObject component in components)
			{
				component.SetActive(active);
			}
		}

		public override void OnJoinedRoom()
		{
			if (PhotonNetwork.room == null) return;

            if (!GameSettings.Instance.soloBattle)
            {
                UpdateMapTextLabel();
                // Seeds the counter from the room's count; later changes come only from the
                // callbacks below. Example: joining at 2 of max 4 shows "2 / 4", and one more
                // arrival makes it "3 / 4".
                currentPlayersNumberInRoom = PhotonNetwork.room.PlayerCount;
                UpdateCountPlayersText();
                UpdateLockIconStatus();
                UpdateRoomNameTitle();
            }
        }

		public override void OnPhotonPlayerConnected(PhotonPlayer newPlayer)
		{
            if (!GameSettings.Instance.soloBattle)
            {
                currentPlayersNumberInRoom++;
                UpdateCountPlayersText();
            }
		}

		public override void OnPhotonPlayerDisconnected(PhotonPlayer otherPlayer)
		{
            if (!GameSettings.Instance.soloBattle)
            {
                currentPlayersNumberInRoom--;
                UpdateCountPlayersText();
            }
		}

		void UpdateMapTextLabel()
		{
			mapTextLabel.text = (string)PhotonNetwork.room.CustomProperties["m"];
		}

		void UpdateCountPlayersText()
		{
			countPlayersText.text = currentPlayersNumberInRoom + " / " + PhotonNetwork.room.MaxPlayers;
		}


		public void LanguageSetup()
        {
			StartMatchButton_Text.text = GameWords.Instance.var_40_StartMatchButtonText;
			StartMatchButton_TextHighlighted.text = GameWords.Instance.var_40_StartMatchButtonText;
			LockRoomButton_Text.text = GameWords.Instance.var_41_LockRoomButtonText;
			LockRoomButton_TextHighlighted.text = GameWords.Instance.var_41_LockRoomButtonText;
			LeaveRoomButton_Text.text = GameWords.Instance.var_42_LeaveRoomButtonText;
			LeaveRoomButton_TextHighlighted.text = GameWords.Instance.var_42_LeaveRoomButtonText;
			PlayersTeamATitle_Text.text = GameWords.Instance.var_43_PlayersTeamAText;
			PlayersTeamBTitle_Text.text = GameWords.Instance.var_44_PlayersTeamBText;
		}

		[PunRPC]
		void UpdateLockIconStatus()
		{
            // Each client reads its own view of the room's IsOpen, so the icon is shown exactly
            // when the room is closed.
            lockIconImage.enabled = !PhotonNetwork.room.IsOpen;
        }

		void UpdateRoomNameTitle()
		{
			roomNameTitle.text = PhotonNetwork.room.Name;
		}
	}
}
