/*
 * Builds the region dropdown. Each entry of GameSettings' avaiablePhotonRegions becomes a
 * DropdownItem child of this object. Clicking an item animates the CustomDropdown on
 * SelectRegionDropDownReference and stores that entry's cloud region code as
 * GameSettings.regionSelected. The list is built only through LanguageSetup, which removes the old
 * children, writes localized names into the region objects and then repopulates. A single instance
 * is kept through Instance.
 */
using Photon;
using System.Collections.Generic;
using UnityEngine;


namespace Com.Teltara.MagicaeMundi
{
    public class RegionsGroupItems : Photon.MonoBehaviour
    {
        public static RegionsGroupItems Instance;

        public GameObject SelectRegionDropDownReference;
        [SerializeField]
        private GameObject _regionListingPrefab;
        private GameObject RegionListingPrefab
        {
            get
            {
                return _regionListingPrefab;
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
            // #Important
            //use this to track this element
            if (Instance == null)
            {
                Instance = this;
            }
            else
            {
                Destroy(gameObject);
            }

        }

        public void LanguageSetup()
        {
            // Old items are removed first so a language change does not leave a second set of
            // entries; Destroy takes effect at the end of the frame, after the new items are
            // added.
            DestroyChilds();

            // Assumes at least twelve regions in this index order; with fewer entries the indexer
            // throws, and any entry past index 11 keeps its existing name. The names are written
            // into the shared region objects themselves, so every other reader sees them.
            GameSettings.Instance.avaiablePhotonRegions[0].regionName   =   GameWords.Instance.var_60_PhotonRegion_USA_WEST;
            GameSettings.Instance.avaiablePhotonRegions[1].regionName   =   GameWords.Instance.var_61_PhotonRegion_USA_EAST;
            GameSettings.Instance.avaiablePhotonRegions[2].regionName   =   GameWords.Instance.var_62_PhotonRegion_SOUTH_KOREA;
            GameSettings.Instance.avaiablePhotonRegions[3].regionName   =   GameWords.Instance.var_63_PhotonRegion_SOUTH_AMERICA;
            GameSettings.Instance.avaiablePhotonRegions[4].regionName   =   GameWords.Instance.var_64_PhotonRegion_RUSSIA_EAST;
            GameSettings.Instance.avaiablePhotonRegions[5].regionName   =   GameWords.Instance.var_65_PhotonRegion_RUSSIA;
            GameSettings.Instance.avaiablePhotonRegions[6].regionName   =   GameWords.Instance.var_66_PhotonRegion_JAPAN;
            GameSettings.Instance.avaiablePhotonRegions[7].regionName   =   GameWords.Instance.var_67_PhotonRegion_INDIA;
            GameSettings.Instance.avaiablePhotonRegions[8].regionName   =   GameWords.Instance.var_68_PhotonRegion_EUROPE;
            GameSettings.Instance.avaiablePhotonRegions[9].regionName   =   GameWords.Instance.var_69_PhotonRegion_CANADA_EAST;
            GameSettings.Instance.avaiablePhotonRegions[10].regionName  =   GameWords.Instance.var_70_PhotonRegion_AUSTRALIA;
            GameSettings.Instance.avaiablePhotonRegions[11].regionName  =   GameWords.Instance.var_71_PhotonRegion_ASIA;

            PopulateRegionsGroupItems();
        }
        

        void PopulateRegionsGroupItems()
        {
            foreach (var region in GameSettings.Instance.avaiablePhotonRegions)
            {
                GameObject go = Instantiate(RegionListingPrefab);
                go.transform.SetParent(this.transform, false);

                DropdownItem item = go.GetComponent<DropdownItem>();
                item.itemText = region.regionName;
                item.mainScript = SelectRegionDropDownReference.GetComponent<CustomDropdown>();
                
                // The code is copied into a local when the item is built, so each click handler
                // keeps its own region's code.
                CloudRegionCode currentRegionToken = region.cloudRegionCode;
                item.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
                {
                    item.mainScript.Animate();
                });
                item.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
                {
                    GameSettings.Instance.regionSelected = currentRegionToken;
                });

                DropdownItems.Add(item);
            }
        }


        public void DestroyChilds()
        {
            // Destroys every child of this object, not only the items built here.
            foreach (Transform child in this.gameObject.transform)
            {
                Destroy(child.gameObject);
            }
        }

    }
}
