/*
 * Builds the room-creation request from the lobby form and reacts to how it turns out.
 * OnClick_CreateRoom reads the player-count field, the selected scenario and the solo toggle, then
 * asks Photon to create the room. The scenario name goes in room property "m" and the solo flag in
 * "sb". A failed creation returns to the lobby canvas, and the duplicate-name code also shows a
 * notification.
 */
using UnityEngine;
using UnityEngine.UI;
using ExitGames.Client.Photon;
using System;

namespace Com.Teltara.MagicaeMundi
{

	public class CreateRoom : Photon.PunBehaviour
	{
		public static CreateRoom Instance;

		//onClick CreateRoom
		[SerializeField] InputField RoomNameInput;
		[SerializeField] Text numOfPlayers;
		[SerializeField] Toggle soloBattleToggle;

		private ExitGames.Client.Photon.Hashtable customRoomProperties;

		/// <summary>
		/// Keeps the first instance as Instance; any later copy destroys its whole GameObject, so
		/// the static always points at the one that woke first.
		/// </summary>
		private void Awake()
		{
			if (CreateRoom.Instance == null)
			{
				CreateRoom.Instance = this;
			}
			else
			{
				Destroy(gameObject);
			}
		}

		private void Start()
		{
			// The settings mirror the inputs on every change. The room is later created from
			// GameSettings, but its type comes from the toggle: joining a room overwrites soloBattle.
			RoomNameInput.onValueChanged.AddListener((string a) => {
				GameSettings.Instance.roomToCreateName = RoomNameInput.text;
			});
			soloBattleToggle.onValueChanged.AddListener((bool a) => {
				GameSettings.Instance.soloBattle = soloBattleToggle.isOn;
			});
		}

		public void OnClick_CreateRoom()
		{
            MainCanvasManager.Instance.SetActiveMenus(true);

            // An empty field gets a whole number from the configured range. Example: with "2" and
            // "4", Random.Range might return 3.6, which Math.Round turns into 4 and writes back
            // into the field.
            if (numOfPlayers.text == "")
			{
				numOfPlayers.text = Math.Round(UnityEngine.Random.Range(float.Parse(GameSettings.Instance.numMinPlayersInRoom), float.Parse(GameSettings.Instance.numMaxPlayersInRoom))) + "";
			}

			customRoomProperties = new ExitGames.Client.Photon.Hashtable() { { "m", GameSettings.Instance.scenarioSelected.name }, { "sb", soloBattleToggle.isOn } };

			// Only "m" is exposed to the lobby room list, so listed rooms can show their map; "sb"
			// is read only after joining. The count is parsed as int and then cast to byte.
			RoomOptions roomOptions = new RoomOptions() { IsVisible = true, IsOpen = true, MaxPlayers = (byte)int.Parse(numOfPlayers.text), CustomRoomProperties = customRoomProperties, CustomRoomPropertiesForLobby = new string[]{ "m" } };
			PhotonNetwork.CreateRoom(GameSettings.Instance.roomToCreateName, roomOptions, TypedLobby.Default);
		

		}

		public override void OnJoinedRoom() //Called when the player joins the room.
		{
			if (PhotonNetwork.isMasterClient)
            {
				print("MASTERRRRRR" + PhotonNetwork.room.CustomProperties["m"]);
			}
            else
            {
				print("clienttttt" + PhotonNetwork.room.CustomProperties["m"]);
			}
		}

        public override void OnPhotonCreateRoomFailed(object[] codeAndMessage)
        {
			print("create room failed: " + codeAndMessage[1] + codeAndMessage[0]);
			MainCanvasManager.Instance.ShowMenu(MainCanvasManager.Instance.UIObjects[(int)MainCanvasManager.Menus.LobbyCanvas]);

			//32766 == room de mesmo nome
			if (codeAndMessage[0] + "" == "32766")
			{
				MainCanvasManager.Instance.ShowMenu(MainCanvasManager.Instance.UIObjects[(int)MainCanvasManager.Menus.MainNotificationCanvas]);
				string title = GameWords.Instance.var_52_Notification_32766_Title;
				string description = GameWords.Instance.var_53_Notification_32766_Description;
				MainCanvasManager.Instance.showMainNotification(title, description);

			}
		}

    }
}
