/*
 * Keeps the two team lists of a room; the master client decides where players go and copies its
 * layout to everyone else. On joining, room property "sb" sets soloBattle, and a solo room stops
 * there. Otherwise the local lists are cleared and the room canvas is shown. The master puts
 * itself in team A and every other player in team B. When someone connects, the master has the
 * other clients wipe their lists and rebuild them through insert RPCs. Team moves are sent to all
 * clients, and a change of master makes the client leave the room.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Com.Teltara.MagicaeMundi
{
	public class PlayerLayoutGroupTwoTeams : Photon.PunBehaviour
	{
		public static PlayerLayoutGroupTwoTeams Instance;

		//Local
		PhotonView PhotonView;

		//Player List
		[SerializeField] GameObject[] layoutGroups;
		List<PlayerListing> _playerListingsTeamA = new List<PlayerListing>();
		List<PlayerListing> _playerListingsTeamB = new List<PlayerListing>();
		[SerializeField] Button goToTeamAButton;
		[SerializeField] Button goToTeamBButton;

		//Player list Panel

		[SerializeField] GameObject _playerListingPrefab;
		List<PhotonPlayer> photonPlayersList = new List<PhotonPlayer>();

		PhotonPlayer[] PlayersTeamA;
		PhotonPlayer[] PlayersTeamB;

		GameObject PlayerListingPrefab { get { return _playerListingPrefab; } }

		List<PlayerListing> PlayerListingsTeamA { get { return _playerListingsTeamA; } }
		List<PlayerListing> PlayerListingsTeamB { get { return _playerListingsTeamB; } }


		/// <summary>
		/// Unlike the other canvases, the newest instance always replaces Instance. The PhotonView
		/// on this object carries every RPC here.
		/// </summary>
		private void Awake()
		{
			Instance = this;
			PhotonView = GetComponent<PhotonView>();
		}

		private void Start()
		{
			goToTeamAButton.onClick.AddListener(() => {
				PlayerChangeToTeamA();
			});
			goToTeamBButton.onClick.AddListener(() => {
				PlayerChangeToTeamB();
			});
		}

		public override void OnJoinedRoom() //Called when the player joins the room.
		{
			GameSettings.Instance.soloBattle = (bool)PhotonNetwork.room.CustomProperties["sb"];
			if (GameSettings.Instance.soloBattle) return;
			RPC_CleanPlayerLists();
			MainCanvasManager.Instance.ShowMenu(MainCanvasManager.Instance.UIObjects[(int)MainCanvasManager.Menus.CurrentRoomWithTwoTeamsCanvas]);
			CurrentRoomWithTwoTeamsCanvas.Instance.ConfigureCurrentRoomComponents();
			
			// Non-master clients stop here; their listings arrive through the master's RPCs when
			// it sees them connect.
			if (!PhotonNetwork.isMasterClient) return; //Carefull! --> https://doc.photonengine.com/en-us/pun/v2/getting-started/pun-intro#review_basics~

			foreach (PhotonPlayer player in PhotonNetwork.playerList)
			{
				PlayerJoinedRoom(player);
			} //Gets running players.
			
		}

        public override void OnMasterClientSwitched(PhotonPlayer newMasterClient)
        {
			PhotonNetwork.LeaveRoom(true);
        }

        public override void OnPhotonPlayerConnected(PhotonPlayer _photonPlayer)
		{
			if (!PhotonNetwork.isMasterClient) return;

			PlayerJoinedRoom(_photonPlayer);

			// Example: master M is in A, P1 is in B, and P2 joins. The master adds P2 to B. P1 and
			// P2 then clear their lists and receive A:M, B:P1, B:P2 in that order, ending up with
			// the master's layout.
			PhotonView.RPC("RPC_CleanPlayerLists", PhotonTargets.Others);


			//Update entering player with the current Players			
			foreach (PlayerListing playerListing in PlayerListingsTeamA)
            {
				PhotonView.RPC("InsertPlayerInTeamA", PhotonTargets.Others, playerListing._photonPlayer);
			}
			foreach (PlayerListing playerListing in PlayerListingsTeamB)
			{
				PhotonView.RPC("InsertPlayerInTeamB", PhotonTargets.Others, playerListing._photonPlayer);
			}
		}

		public override void OnPhotonPlayerDisconnected(PhotonPlayer photonPlayer)
		{
			// Runs on every client, so each one removes the leaver from its own lists without
			// waiting for the master.
			PlayerLeftRoom(photonPlayer);
        }


		//PlayerListing Funcs

		//Master Client Only
		void PlayerJoinedRoom(PhotonPlayer photonPlayer)
		{
			if (photonPlayer == null) return;
			if (photonPlayer.IsMasterClient)
            {
				InsertPlayerInTeamA(photonPlayer);
				return;
			}

			InsertPlayerInTeamB(photonPlayer);
			return;

		}
		/// <summary>
		/// Searches both teams and removes a match from either one, destroying its UI object; a
		/// player in neither list leaves nothing changed.
		/// </summary>
		public void PlayerLeftRoom(PhotonPlayer photonPlayer)
		{
			int index_A = PlayerListingsTeamA.FindIndex(x => x._photonPlayer == photonPlayer);
			if (index_A != -1)
			{
				Destroy(PlayerListingsTeamA[index_A].gameObject);
				PlayerListingsTeamA.RemoveAt(index_A);
			}

			int index_B = PlayerListingsTeamB.FindIndex(x => x._photonPlayer == photonPlayer);
			if (index_B != -1)
			{
				Destroy(PlayerListingsTeamB[index_B].gameObject);
				PlayerListingsTeamB.RemoveAt(index_B);
			}
		}


		//Team A

		[PunRPC]
		public void InsertPlayerInTeamA(PhotonPlayer photonPlayer)
		{
			//Check if the player was existing before
			PlayerLeftRoom(photonPlayer);

			// Because of the removal above, inserting a player already shown in either team moves
			// them instead of duplicating them. The listing is parented without keeping its world
			// position, so the layout group places it.
			GameObject listing = Instantiate(PlayerListingPrefab);
			listing.transform.SetParent(layoutGroups[0].transform, false);
			PlayerListing _playerListing = listing.GetComponent<PlayerListing>();

			_playerListing.ApplyPhotonPlayer(photonPlayer);
			_playerListing.ConfigureKickPlayerButton();

			PlayerListingsTeamA.Add(_playerListing);

			// PlayersTeamA is rebuilt as a fresh array of the listings' players. This goes through
			// the shared scratch list, which is cleared afterwards so the next rebuild starts
			// empty.
			foreach (PlayerListing playerListing in PlayerListingsTeamA)
			{
				photonPlayersList.Add(playerListing._photonPlayer);
			}

			PlayersTeamA = photonPlayersList.ToArray();
			photonPlayersList.Clear();
		}

		public void PlayerChangeToTeamA()
        {
            // A move is refused, with a sound, while team B has one listing or fewer, so a move
            // never empties B. The check looks only at B's count, not at which team the caller is
            // in.
            if (PlayerListingsTeamB.Count <= 1)
            {
                MainCanvasAudioManager.Instance.StartPlayAudio(MainCanvasAudioManager.Instance.audioSources[5]);
                return;
            }
			PhotonView.RPC("RPC_PlayerChangeToTeamA", PhotonTargets.All, PhotonNetwork.player);			
		}
		[PunRPC]
		void RPC_PlayerChangeToTeamA(PhotonPlayer player)
        {
			// A player who is not in team B, such as one already in A, stays where they are.
			int index_B = PlayerListingsTeamB.FindIndex(x => x._photonPlayer == player);
			if(index_B != -1)
            {
				Destroy(PlayerListingsTeamB[index_B].gameObject);
				PlayerListingsTeamB.RemoveAt(index_B);
				InsertPlayerInTeamA(player);
			}
		}

		//Team B

		[PunRPC]
		public void InsertPlayerInTeamB(PhotonPlayer photonPlayer)
		{
			//Check if the player was existing before
			PlayerLeftRoom(photonPlayer);

			GameObject listing = Instantiate(PlayerListingPrefab);
			listing.transform.SetParent(layoutGroups[1].transform, false);
			PlayerListing _playerListing = listing.GetComponent<PlayerListing>();

			_playerListing.ApplyPhotonPlayer(photonPlayer);
			_playerListing.ConfigureKickPlayerButton();

			PlayerListingsTeamB.Add(_playerListing);

			foreach (PlayerListing playerListing in PlayerListingsTeamB)
			{
				photonPlayersList.Add(playerListing._photonPlayer);
			}

			PlayersTeamB = photonPlayersList.ToArray();
			photonPlayersList.Clear();
		}
		public void PlayerChangeToTeamB()
		{
            if (PlayerListingsTeamA.Count <= 1)
            {
                MainCanvasAudioManager.Instance.StartPlayAudio(MainCanvasAudioManager.Instance.audioSources[5]);
                return;
            }
            PhotonView.RPC("RPC_PlayerChangeToTeamB", PhotonTargets.All, PhotonNetwork.player);
		}

		[PunRPC]
		void RPC_PlayerChangeToTeamB(PhotonPlayer player)
		{
			int index_A = PlayerListingsTeamA.FindIndex(x => x._photonPlayer == player);
			if (index_A != -1)
			{
				Destroy(PlayerListingsTeamA[index_A].gameObject);
				PlayerListingsTeamA.RemoveAt(index_A);
				InsertPlayerInTeamB(player);
			}
		}

		//PlayerManager Check Teams Func
		public string CheckTeam(PhotonPlayer player)
        {
			// Looks in team A first, then in B, and returns "Team Not Found" when the player is in
			// neither list.
			int index_A = PlayerListingsTeamA.FindIndex(x => x._photonPlayer == player);
			if (index_A != -1) return "Team A";
			int index_B = PlayerListingsTeamB.FindIndex(x => x._photonPlayer == player);
			if (index_B != -1) return "Team B";

			return "Team Not Found";
		}

		public int CheckPlayersTeamA()
        {
			return PlayerListingsTeamA.Count;
        }

		public int CheckPlayersTeamB()
		{
			return PlayerListingsTeamB.Count;
		}

		[PunRPC]
		public void RPC_CleanPlayerLists()
        {
            //Apagar todos os player listings (tem que ser feito nas child objects de ambas layouts)
			foreach (GameObject layoutGroup in layoutGroups)
			{
				// Destroys every child of both layout groups, not only the tracked listings. Unity
				// removes them at the end of the frame, while the lists below are emptied at once.
				foreach (Transform transform in layoutGroup.transform)
				{
					Destroy(transform.gameObject);
				}
			}

			PlayerListingsTeamA.Clear();
			PlayerListingsTeamB.Clear();

		}
	}
}
