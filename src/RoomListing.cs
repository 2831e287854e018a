/*
 * One clickable row in the lobby's room list, showing a room's name, lock icon, player count and
 * map. A click checks the room again against Photon's current room list. If the room is closed or
 * full, the matching notification is shown. Otherwise the name is stored in GameSettings as the
 * room to join, and control passes to character selection.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Com.Teltara.MagicaeMundi
{
	public class RoomListing : MonoBehaviour
	{
		[SerializeField] Text _roomNameText;
        public string RoomName { get; private set; }
        public bool Updated { get; set; }

        [SerializeField] Image roomLockIcon;
        [SerializeField] Text countPlayersText;
        [SerializeField] Text mapTextLabel;

        

        private RoomInfo _room;
        Text RoomNameText { get { return _roomNameText; } }

		private void Start()
		{
			GameObject _lobbyCanvas = MainCanvasManager.Instance.LobbyCanvas.gameObject;
			
			if (_lobbyCanvas == null) return;
			


			// The click listener is added only when the lobby canvas object exists; OnDestroy
			// removes it again.
			GetComponent<Button>().onClick.AddListener(() => { VerifyRoom(); });
		}

		void VerifyRoom()
        {
            //update room info
            _room = null;
            // Matches the room by name in the cached room list. If the room is no longer listed,
            // _room stays null and the click goes on to character selection.
            foreach (RoomInfo room in PhotonNetwork.GetRoomList())
            {
                if (room.Name == RoomName)
                {
					_room = room;
                }
            }

			//ROOM CLOSED
            if (_room != null && !_room.IsOpen)
            {
				MainCanvasManager.Instance.ShowMenu(MainCanvasManager.Instance.UIObjects[(int)MainCanvasManager.Menus.MainNotificationCanvas]);
				string title = GameWords.Instance.var_54_Notification_32764_Title;
				string description = GameWords.Instance.var_55_Notification_32764_Description;
				MainCanvasManager.Instance.showMainNotification(title, description);
				return;
			}//ROOM FULL
			else if(_room != null && _room.PlayerCount == _room.MaxPlayers)
			{
				// Reached when the player count equals the limit exactly, for example 4 / 4. It
				// reuses the texts of the join-failed room-full code.
				MainCanvasManager.Instance.ShowMenu(MainCanvasManager.Instance.UIObjects[(int)MainCanvasManager.Menus.MainNotificationCanvas]);
				string title = GameWords.Instance.var_56_Notification_32765_Title;
				string description = GameWords.Instance.var_57_Notification_32765_Description;
				MainCanvasManager.Instance.showMainNotification(title, description);
				return;
			}


			GameSettings.Instance.roomToJoinName = RoomName;
			SelectCharacter.Instance.OnClick_SelectCharacter();

        }



        private void OnDestroy()
		{
			GetComponent<Button>().onClick.RemoveAllListeners();
		}

		public void SetRoomNameText(string text)
		{
			RoomName = text;
			RoomNameText.text = RoomName;
		}

		public void SetLockIconStatus(bool locked)
        {
			roomLockIcon.enabled = locked;
        }

		public void SetCountPlayers(int numberPlayersInRoom, int maxRoomPlayers)
        {
			countPlayersText.text = numberPlayersInRoom + " / " + maxRoomPlayers;
		}

		public void SetMapText(string mapText)
        {
			mapTextLabel.text = mapText;
        }
	}
}
