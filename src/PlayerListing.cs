using UnityEngine;
using UnityEngine.UI;

namespace Com.Teltara.MagicaeMundi
{
    /// <summary>
    /// Room screen row for one human player, matched by its PhotonPlayer.
    /// </summary>
    public class PlayerListing : MonoBehaviour
    {

        public PhotonPlayer _photonPlayer;

        [SerializeField]
        private Text playerName;
        [SerializeField]
        private Button kickPlayerButton;


        public void ApplyPhotonPlayer(PhotonPlayer photonPlayer){
            _photonPlayer = photonPlayer;
            playerName.text = GameWords.Instance.var_26_PlayerListingName + " " + photonPlayer.NickName;
        }

        public void ConfigureKickPlayerButton(){
            // Call this after ApplyPhotonPlayer. Only the master gets a working kick button, and
            // not on its own row; everywhere else the button is hidden.
            if(PhotonNetwork.isMasterClient && _photonPlayer != PhotonNetwork.player){
                kickPlayerButton.onClick.AddListener(() => {
                    PhotonNetwork.CloseConnection(_photonPlayer);
                });
            }
            else{
                kickPlayerButton.gameObject.SetActive(false);
            }
        }

    }
}
