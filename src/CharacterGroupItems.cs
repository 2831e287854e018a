/*
 * Fills a character dropdown with one listing for each entry of
 * GameSettings.Instance.charactersForChoose when the object starts, and shows a preview of the
 * chosen character in the scene. Each listing's button gets three click listeners, which run in
 * the order they were added. The first animates the shared CustomDropdown, the second records the
 * character in GameSettings, and the third spawns GameSettings.Instance.characterSelected under
 * characterPositionForChoose.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Com.Teltara.MagicaeMundi
{
    public class CharacterGroupItems : Photon.PunBehaviour
    {
        public GameObject SelectCharacterDropDownReference;
        [SerializeField] GameObject _characterListingPrefab;
        GameObject CharacterListingPrefab { get { return _characterListingPrefab; } }

        List<DropdownItem> _dropdownItems = new List<DropdownItem>();
        List<DropdownItem> DropdownItems { get { return _dropdownItems; } }

        void Start()
        {
            foreach (UnityEngine.Object character in GameSettings.Instance.charactersForChoose)
            {
                GameObject newListing = Instantiate(CharacterListingPrefab);
                // Passing false keeps the prefab's local position, rotation and scale relative to
                // this layout parent, rather than keeping its old world placement.
                newListing.transform.SetParent(transform, false);

                var item = newListing.GetComponent<DropdownItem>();
                item.itemText = character.name;
                // Every listing points at the same CustomDropdown, the one found on
                // SelectCharacterDropDownReference.
                item.mainScript = SelectCharacterDropDownReference.GetComponent<CustomDropdown>();

                //Show name on selector
                item.GetComponent<Button>().onClick.AddListener(() =>
                {
                    item.mainScript.Animate();
                });

                //select character button with onClick ListenerController
                item.GetComponent<Button>().onClick.AddListener(() =>
                {
                    GameSettings.Instance.SetCharacterSelected(character);
                });

                //show selected character in menu
                item.GetComponent<Button>().onClick.AddListener(() =>
                {
                    ShowCharacterForSelect();
                });

                DropdownItems.Add(item);
            }
        }

        /// <summary>
        /// Reads the selection back from GameSettings instead of taking the clicked character, so
        /// it depends on the selection listener having run just before it.
        /// </summary>
        void ShowCharacterForSelect()
        {
            GameObject characterPositionForChoose = GameSettings.Instance.characterPositionForChoose;

            UnityEngine.Object character = GameSettings.Instance.characterSelected;

            // Runs the GameSettings child cleanup on the spawn point before the new instance is
            // placed there.
            GameSettings.Instance.DestroyChildsInCharacterPositionForChoose();

            // The cast needs the selected Object to be a GameObject prefab; any other asset type
            // throws InvalidCastException.
            var _characterSelected = (GameObject)Instantiate(character, characterPositionForChoose.transform.position, characterPositionForChoose.transform.rotation);
            // The one-argument SetParent keeps world position, so the instance stays where it was
            // spawned.
            _characterSelected.transform.SetParent(characterPositionForChoose.transform);
        }
    }
}
