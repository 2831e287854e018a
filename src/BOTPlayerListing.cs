/*
 * A lobby row for one robot player. It shows a localized robot label with the robot's ID. On the
 * master client it wires the kick button to remove that robot through the owning
 * PlayerLayoutGroup, and on other clients it hides the button.
 */
using Photon;
using UnityEngine;
using UnityEngine.UI;

namespace Com.Teltara.MagicaeMundi
{
    public class BOTPlayerListing : PunBehaviour
    {
        
        public int botID;

        [SerializeField]
        private Text botPlayerName;
        [SerializeField]
        private Button kickPlayerButton;
        public PlayerLayoutGroup playerLayoutGroup;


        public void ConfigureName(){
            botPlayerName.text = GameWords.Instance.var_86_RobotText + " ("+botID+")";
        }

        public void ConfigureKickPlayerButton(){
            if(PhotonNetwork.isMasterClient){
                kickPlayerButton.onClick.AddListener(() => {
                    playerLayoutGroup.BOTPlayerLeftRoom(botID);
                });
            }
            else{
                kickPlayerButton.gameObject.SetActive(false);
            }
        }




    }
}
