/*
 * On Awake, fills a resolution dropdown with one DropdownItem per entry of Screen.resolutions,
 * labelled width x height. It also sets the dropdown's text to the current resolution. Clicking an
 * item animates the dropdown and asks SettingsMenu.Instance to apply that size, keeping the
 * current fullscreen mode.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Com.Teltara.MagicaeMundi
{
    public class ResolutionGroupItems : MonoBehaviour
    {
        [SerializeField]
        private CustomDropdown customDropdownReference;
        Resolution[] resolutions;
        [SerializeField]
        private GameObject _resolutionListingPrefab;
        private GameObject ResolutionListingPrefab
        {
            get
            {
                return _resolutionListingPrefab;
            }
        }
        private List<DropdownItem> _dropdownItems = new List<DropdownItem>();
        private List<DropdownItem> DropdownItems
        {
            get
            {
                return _dropdownItems;
            }
        }

        void Awake()
        {
            // A 1920 by 1080 screen shows "1920x1080".
            customDropdownReference.customText = Screen.currentResolution.width + "x" + Screen.currentResolution.height;
            resolutions = Screen.resolutions;
            ListResolutions();
        }


        public void ListResolutions()
        {
            foreach (Resolution resolution in resolutions)
            {
                GameObject go = Instantiate(ResolutionListingPrefab);

                go.transform.SetParent(this.transform, false);

                DropdownItem item = go.GetComponent<DropdownItem>();
                item.itemText = resolution.width + "x" + resolution.height;
                item.mainScript = this.customDropdownReference;
                item.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
                {
                    item.mainScript.Animate();
                });
                item.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
                {
                    // The lambda captures this iteration's resolution, so each item applies its
                    // own size; SettingsMenu.Instance must exist by the time an item is clicked.
                    SettingsMenu.Instance.SetResolution(resolution.width, resolution.height);
                });


                DropdownItems.Add(item);
            }
        }

    }
}
