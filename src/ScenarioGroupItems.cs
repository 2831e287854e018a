/*
 * Builds a scenario dropdown each time Photon reports joining the lobby, and removes it on
 * leaving. OnJoinedLobby creates one listing for each GameSettings.Instance.ScenariosInTheGame
 * entry, showing the scenario's name and image. Each listing's button animates the shared
 * CustomDropdown and then passes its scenario to GameSettings.Instance.SetScenarioSelected.
 * OnLeftLobby destroys every listing recorded in DropdownItems, so the next join starts from an
 * empty list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Com.Teltara.MagicaeMundi
{
    public class ScenarioGroupItems : Photon.PunBehaviour
    {
        public GameObject SelectSceneDropDownReference;
        [SerializeField] GameObject _sceneListingPrefab;
        GameObject SceneListingPrefab { get { return _sceneListingPrefab; } }

        List<DropdownItem> _dropdownItems = new List<DropdownItem>();
        List<DropdownItem> DropdownItems { get { return _dropdownItems; } }

        public override void OnJoinedLobby()
        {
            Scenario[] listScenarios = GameSettings.Instance.ScenariosInTheGame;

            for (int i = 0; i < listScenarios.Length; i++)
            {
                // Declared inside the loop, so each click handler captures its own scenario.
                Scenario scenario = listScenarios[i];

                GameObject newListing = Instantiate(SceneListingPrefab);
                newListing.transform.SetParent(transform, false);

                var item = newListing.GetComponent<DropdownItem>();
                item.itemText = scenario.sceneName;
                item.mainScript = SelectSceneDropDownReference.GetComponent<CustomDropdown>();

                // The listing's own Image shows the scenario picture, so the prefab needs both an
                // Image and a Button.
                item.GetComponent<Image>().sprite = scenario.scenarioImage;

                //Show name on selector
                item.GetComponent<Button>().onClick.AddListener(() =>
                {
                    item.mainScript.Animate();
                });

                //select scene button with onClick ListenerController
                item.GetComponent<Button>().onClick.AddListener(() =>
                {
                    GameSettings.Instance.SetScenarioSelected(scenario);
                });

                DropdownItems.Add(item);
            }
        }

        public override void OnLeftLobby()
        {
            // Items are copied out first, because removing from DropdownItems while enumerating it
            // would throw InvalidOperationException.
            List<DropdownItem> itemsToRemove = new List<DropdownItem>();

            foreach (DropdownItem toRemove in DropdownItems)
            {
                itemsToRemove.Add(toRemove);
            }

            foreach (DropdownItem item in itemsToRemove)
            {
                DropdownItems.Remove(item);
                // Unity destroys the GameObject at the end of the frame, so it stays in the
                // hierarchy until then.
                Destroy(item.gameObject);
            }
        }
    }
}
