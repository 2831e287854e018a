/*
 * Holds the menu canvases in UIObjects and lets other scripts show, hide and toggle them through
 * one static instance. Showing and hiding only reorder siblings. A shown menu is moved last so it
 * draws above the others, and a hidden one is moved first so it draws beneath them. Turning
 * canvases on and off is done separately, by SetActiveMenus and the two SetActiveInJustOne
 * overloads. Callers look menus up as UIObjects[(int)Menus.X], so the inspector order of UIObjects
 * must follow the enum.
 */
using UnityEngine;

namespace Com.Teltara.MagicaeMundi
{
    public class MainCanvasManager : MonoBehaviour
    {
        public static MainCanvasManager Instance;
        public GameObject[] UIObjects;

        // Indices into UIObjects.
        public enum Menus
        {
            StartGame = 0,
            LoadingCanvas = 1,
            LobbyCanvas = 2,
            CurrentRoomCanvas = 3,
            CurrentRoomWithTwoTeamsCanvas = 4,
            BattleResultsCanvas = 5,
            MainNotificationCanvas = 6,
            SpellBookCanvas = 7,
            SelectCharacter = 8
        }

        [SerializeField] LobbyCanvas _lobbyCanvas;
        [SerializeField] CurrentRoomCanvas _currentRoomCanvas;

        /// <summary>
        /// Switched on in Start, after Awake has assigned Instance, so these objects can start out
        /// inactive in the scene.
        /// </summary>
        [SerializeField] GameObject[] objsToActiveOnStart;
        [SerializeField] FadingNotification fadingNotificationElement;

        public LobbyCanvas LobbyCanvas { get { return _lobbyCanvas; } }
        public CurrentRoomCanvas CurrentRoomCanvas { get { return _currentRoomCanvas; } }

        private void Awake()
        {
            if (Instance == null)
            {
                Instance = this;
            }
            else
            {
                Destroy(this.gameObject);
            }
        }

        void Start()
        {
            foreach (GameObject obj in objsToActiveOnStart)
            {
                obj.SetActive(true);
            }
        }

        public void ShowMenu(GameObject menu)
        {
            foreach (GameObject obj in UIObjects)
            {
                if (obj == menu)
                {
                    // A menu that is not in UIObjects is left untouched.
                    obj.transform.SetAsLastSibling();
                }
            }
        }

        public void HideMenu(GameObject menu)
        {
            foreach (GameObject obj in UIObjects)
            {
                if (obj == menu)
                {
                    obj.transform.SetAsFirstSibling();
                }
            }
        }

        /// <summary>
        /// Affects every entry at once; it is used to clear the screen before reactivating one
        /// menu, or to restore them all.
        /// </summary>
        public void SetActiveMenus(bool active)
        {
            foreach (GameObject obj in UIObjects)
            {
                obj.SetActive(active);
            }
        }

        /// <summary>
        /// Compares GameObject names, so every element named menuName changes, and a misspelled
        /// name changes nothing.
        /// </summary>
        public void SetActiveInJustOne(bool active, string menuName)
        {
            foreach (GameObject obj in UIObjects)
            {
                if (obj.name == menuName)
                {
                    obj.SetActive(active);
                }
            }
        }

        public void SetActiveInJustOne(bool active, GameObject menu)
        {
            foreach (GameObject obj in UIObjects)
            {
                if (obj == menu)
                {
                    obj.SetActive(active);
                }
            }
        }

        /// <summary>
        /// Copies the title and description onto the FadingNotification before asking it to show.
        /// </summary>
        public void showMainNotification(string _title, string _description)
        {
            fadingNotificationElement.titleText = _title;
            fadingNotificationElement.descriptionText = _description;
            fadingNotificationElement.ShowNotification();
        }
    }
}
