/*
 * Runs the lobby screen: translated labels, joining a listed room, and a regular readout of ping
 * and player counts. Once a join request has been sent, the loading canvas is shown. A join
 * failure goes back to the lobby and clears the pending room name. For the closed and full codes
 * it also shows a notification on top. The readout is a coroutine started when the client joins
 * the lobby and restarted if the canvas is re-enabled while still in the lobby.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Com.Teltara.MagicaeMundi
{
	public class LobbyCanvas : Photon.PunBehaviour
	{
		public static LobbyCanvas Instance;

		[SerializeField] Text JoinRoomText;
		[SerializeField] Text CreateRoomText;
		[SerializeField] Text SoloBattleText;
		[SerializeField] Text playersAvailableTitle;
		[SerializeField] Text playersInRoomTitle;

		[SerializeField] Text CreateRoomButton_HighlightedText;
		[SerializeField] Text CreateRoomButton_Text;
		[SerializeField] CustomDropdown SelectScene_CustomText;
		[SerializeField] Text SelectScene_Text;
		[SerializeField] Text RoomName_Placeholder;
		[SerializeField] Text MaxNumOfPlayersTitle_Text;

		[SerializeField] RoomLayoutGroup _roomLayoutGroup;

		RoomLayoutGroup RoomLayoutGroup { get { return _roomLayoutGroup; } }

		[SerializeField] Text pingText;
		Coroutine m_pingCoroutine;
		[SerializeField] Text playersAvaiableNumber;
		[SerializeField] Text playersInRoomNumber;

		private void Awake()
		{
			if (LobbyCanvas.Instance == null)
			{
				LobbyCanvas.Instance = this;
			}
			else
			{
				Destroy(gameObject);
			}
		}

		private void OnEnable()
		{
			// Unity stops a GameObject's coroutines when it is deactivated, so re-enabling the
			// canvas while already in the lobby restarts the readout by calling OnJoinedLobby
			// directly.
			if (PhotonNetwork.insideLobby)
			{
				OnJoinedLobby();
			}
		}


		public void OnClickJoinRoom(string roomName)
		{
			// JoinRoom returns false only when the request cannot be sent. The join itself
			// succeeds or fails later, through OnJoinedRoom or OnPhotonJoinRoomFailed.
			if (PhotonNetwork.JoinRoom(roomName))
			{
				MainCanvasManager.Instance.SetActiveMenus(true);
				MainCanvasManager.Instance.ShowMenu(MainCanvasManager.Instance.UIObjects[(int)MainCanvasManager.Menus.LoadingCanvas]);
			}
			else
			{
				print("Join room failed.");
			}
		}


		public void Disconnect()
		{
			PhotonNetwork.Disconnect();
		}


		public void OnClick_OpenSpellBook()
		{
			MainCanvasManager.Instance.ShowMenu(MainCanvasManager.Instance.UIObjects[(int)MainCanvasManager.Menus.SpellBookCanvas]);
		}

		public void LanguageSetup()
        {
			JoinRoomText.text = GameWords.Instance.var_18_JoinRoomText;
			CreateRoomText.text = GameWords.Instance.var_19_CreateRoomText;
			SoloBattleText.text = GameWords.Instance.var_20_SoloBattleText;

			CreateRoomButton_HighlightedText.text = GameWords.Instance.var_21_CreateRoomButton;
			CreateRoomButton_Text.text = GameWords.Instance.var_21_CreateRoomButton;

			SelectScene_CustomText.customText = GameWords.Instance.var_22_SelectSceneDropDown;
			SelectScene_Text.text = GameWords.Instance.var_22_SelectSceneDropDown;

			RoomName_Placeholder.text = GameWords.Instance.var_23_RoomNameInput;

			MaxNumOfPlayersTitle_Text.text = GameWords.Instance.var_24_NumPlayersRoom;

			playersAvailableTitle.text = GameWords.Instance.var_76_PlayersAvailableText;
			playersInRoomTitle.text = GameWords.Instance.var_77_PlayersInRoomText;
		}

        public override void OnPhotonJoinRoomFailed(object[] codeAndMessage)
        {
			// The lobby canvas is shown first so that, if a code below matches, the notification
			// canvas opens over it. Any other code just lands back in the lobby with no message.
			MainCanvasManager.Instance.ShowMenu(MainCanvasManager.Instance.UIObjects[(int)MainCanvasManager.Menus.LobbyCanvas]);
			GameSettings.Instance.roomToJoinName = "";
			
			//32764 == room fechada
			if (codeAndMessage[0] + "" == "32764")
            {
				MainCanvasManager.Instance.ShowMenu(MainCanvasManager.Instance.UIObjects[(int)MainCanvasManager.Menus.MainNotificationCanvas]);
				string title = GameWords.Instance.var_54_Notification_32764_Title;
				string description = GameWords.Instance.var_55_Notification_32764_Description;
				MainCanvasManager.Instance.showMainNotification(title, description);

			}
			//32765 == room cheia
			if (codeAndMessage[0] + "" == "32765")
			{
				MainCanvasManager.Instance.ShowMenu(MainCanvasManager.Instance.UIObjects[(int)MainCanvasManager.Menus.MainNotificationCanvas]);
				string title = GameWords.Instance.var_56_Notification_32765_Title;
				string description = GameWords.Instance.var_57_Notification_32765_Description;
				MainCanvasManager.Instance.showMainNotification(title, description);

			}
		}


        public override void OnJoinedLobby()
		{
			// Stopping the previous loop keeps a single readout running when OnJoinedLobby fires
			// again.
			if (m_pingCoroutine != null)
				StopCoroutine(m_pingCoroutine);
			m_pingCoroutine = StartCoroutine(C_ShowPing());
		}
		IEnumerator C_ShowPing()
		{
			// Refreshes every four seconds. The loop ends by itself once the client leaves the
			// lobby, and the last values stay on screen.
			while (PhotonNetwork.insideLobby)
			{
				pingText.text = PhotonNetwork.GetPing().ToString();
				playersAvaiableNumber.text = PhotonNetwork.countOfPlayersOnMaster.ToString();
				playersInRoomNumber.text = PhotonNetwork.countOfPlayersInRooms.ToString();
				yield return new WaitForSeconds(4f);
			}
		}
	}
}
