/*
 * Starts play from the selection screen. A click brings the loading canvas forward and sends the
 * start canvas back. It then creates a room when GameSettings.Instance.roomToJoinName is empty,
 * and joins the named room otherwise.
 */
using UnityEngine;

using UnityEngine.UI;

namespace Com.Teltara.MagicaeMundi
{
    public class StartButton : MonoBehaviour
    {
        void Start()
        {
            GetComponent<Button>().onClick.AddListener(() =>
            {
                ListenerController();
            });
        }

        void ListenerController()
        {
            //Show the loading menu
            MainCanvasManager.Instance.ShowMenu(MainCanvasManager.Instance.UIObjects[(int)MainCanvasManager.Menus.LoadingCanvas]);

            //Hide the start menu
            MainCanvasManager.Instance.HideMenu(MainCanvasManager.Instance.UIObjects[(int)MainCanvasManager.Menus.StartGame]);

            string roomName = GameSettings.Instance.roomToJoinName;

            // The stored name is cleared before joining, so the next press creates a room unless a
            // new name is set.
            if(roomName == "")
            {
                //CREATING NEW ROOM
                CreateRoom.Instance.OnClick_CreateRoom();
            }
            else
            {
                //joining Room
                GameSettings.Instance.roomToJoinName = "";
                LobbyCanvas.Instance.OnClickJoinRoom(roomName);
            }
        }
    }

}
