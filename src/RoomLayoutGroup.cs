using System.Collections.Generic;
using UnityEngine;

namespace Com.Teltara.MagicaeMundi
{
    /// <summary>
    /// Lobby room list: one RoomListing child per visible room, matched by room name.
    /// </summary>
    public class RoomLayoutGroup : Photon.PunBehaviour
    {
        [SerializeField] private GameObject _roomListingPrefab;

        List<RoomListing> _roomListingButtons = new List<RoomListing>();
        List<RoomListing> RoomListingButtons { get { return _roomListingButtons; } }

        public override void OnReceivedRoomListUpdate()
        {
            foreach (RoomInfo room in PhotonNetwork.GetRoomList())
            {
                RoomReceived(room);
            }

            RemoveOldRooms();
        }

        void RoomReceived(RoomInfo room)
        {
            int index = RoomListingButtons.FindIndex(x => x.RoomName == room.Name);
            if (index == -1)
            {
                GameObject roomListingObj = Instantiate(_roomListingPrefab);
                roomListingObj.transform.SetParent(transform, false);

                RoomListing newListing = roomListingObj.GetComponent<RoomListing>();
                RoomListingButtons.Add(newListing);
                index = RoomListingButtons.Count - 1;
            }

            RoomListing roomListing = RoomListingButtons[index];
            roomListing.SetRoomNameText(room.Name);
            roomListing.SetCountPlayers(room.PlayerCount, room.MaxPlayers);
            // "m" is the scenario name written by the room creator.
            roomListing.SetMapText((string)room.CustomProperties["m"]);
            roomListing.SetLockIconStatus(!room.IsOpen);
            roomListing.Updated = true;
        }

        /// <summary>
        /// Rows not refreshed by this update belong to rooms that are gone. The flag is cleared on
        /// the others for the next update.
        /// </summary>
        void RemoveOldRooms()
        {
            List<RoomListing> removeRooms = new List<RoomListing>();

            foreach (RoomListing roomListing in RoomListingButtons)
            {
                if (!roomListing.Updated)
                    removeRooms.Add(roomListing);
                else
                    roomListing.Updated = false;
            }

            foreach (RoomListing roomListing in removeRooms)
            {
                RoomListingButtons.Remove(roomListing);
                Destroy(roomListing.gameObject);
            }
        }
    }
}
