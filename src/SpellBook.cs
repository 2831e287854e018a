/*
 * Runs the spell book menu, where the player keeps one chosen spell for each of six categories.
 * Start picks a random spell per category into spells_selected and gathers the category arrays
 * into allSpells in slot order. It then hooks every spell button, so a click shows that spell's
 * details and replaces the spell in its category's slot. Slot indices 0 to 5 mean weapon, basic,
 * super, basic shield, healing and advanced shield. That order holds in spells_selected,
 * spells_selected_Image, allSpells and the array returned by GetRandomBOTPowersSelected.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Com.Teltara.MagicaeMundi
{
    public class SpellBook : MonoBehaviour
    {
        public static SpellBook Instance;

        /// <summary>
        /// Indexed by category slot; Start overwrites all six entries with random picks.
        /// </summary>
        public SpellInSpellBook[] spells_selected = new SpellInSpellBook[6];
        /// <summary>
        /// Must hold at least six Images, one per slot, since both the random setup and clicks
        /// write to it by slot index.
        /// </summary>
        [SerializeField] Image[] spells_selected_Image;

        public Image spell_infoPanel_image;
        public Text spell_infoPanel_name;
        public Text spell_infoPanel_text;

        public SpellInSpellBook[] weaponSpells;
        public SpellInSpellBook[] basicSpells;
        public SpellInSpellBook[] superSpells;
        public SpellInSpellBook[] basicShields;
        public SpellInSpellBook[] healingSpells;
        public SpellInSpellBook[] advancedShields;

        [SerializeField] private Text spellBookTitle;
        [SerializeField] private Text meleeAttacksTitle;
        [SerializeField] private Text basicAttacksTitle;
        [SerializeField] private Text superAttacksTitle;
        [SerializeField] private Text basicShieldsTitle;
        [SerializeField] private Text healingPowersTitle;
        [SerializeField] private Text advancedShieldsTitle;


        //TO LIST ALL
        public List<SpellInSpellBook[]> allSpells = new List<SpellInSpellBook[]>();

        void Awake()
        {
            if(Instance == null)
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
            ConfigureDefaultRandomPowersSelected();
            // Has to run before ConfigureButtonsListener, because the listener loop walks
            // allSpells and would find it empty otherwise.
            ConfigureListAllPowers();

            ConfigureButtonsListener();
        }

        void ConfigureButtonsListener()
        {
            for (int i = 0; i <= allSpells.Count - 1; i++)
            {
                for (int count = 0; count < allSpells[i].Length; count++)
                {
                    SpellInSpellBook spell = allSpells[i][count];
                    // Copying i into a local gives each click handler its own slot number; a
                    // lambda that captured i itself would see its final value, 6.
                    int position = i;

                    Button button = spell.GetComponent<Button>();

                    button.onClick.AddListener(() =>
                    {
                        // Example: a button from superSpells has i = 2, so clicking it puts that
                        // spell into spells_selected[2] and its picture into
                        // spells_selected_Image[2].
                        OnClickSpell(spell, position);
                    });
                }
            }
        }

        /// <summary>
        /// Random.Range with integer bounds excludes the upper bound, so each pick is a valid
        /// index; an empty category gives index 0 and the lookup throws IndexOutOfRangeException.
        /// </summary>
        void ConfigureDefaultRandomPowersSelected()
        {
            //default powers to [0] element of array spells_selected
            spells_selected[0] = weaponSpells[Random.Range(0, weaponSpells.Length)];

            //default powers to [1] element of array spells_selected
            spells_selected[1] = basicSpells[Random.Range(0, basicSpells.Length)];

            //default powers to [2] element of array spells_selected
            spells_selected[2] = superSpells[Random.Range(0, superSpells.Length)];

            //default powers to [3] element of array spells_selected
            spells_selected[3] = basicShields[Random.Range(0, basicShields.Length)];

            //default powers to [4] element of array spells_selected
            spells_selected[4] = healingSpells[Random.Range(0, healingSpells.Length)];

            //default powers to [5] element of array spells_selected
            spells_selected[5] = advancedShields[Random.Range(0, advancedShields.Length)];


            //default powers_image to [0] element of array spells_selected_Image
            spells_selected_Image[0].sprite = spells_selected[0].spell.spell_Image;

            //default powers_image to [1] element of array spells_selected_Image
            spells_selected_Image[1].sprite = spells_selected[1].spell.spell_Image;

            //default powers_image to [2] element of array spells_selected_Image
            spells_selected_Image[2].sprite = spells_selected[2].spell.spell_Image;

            //default powers_image to [3] element of array spells_selected_Image
            spells_selected_Image[3].sprite = spells_selected[3].spell.spell_Image;

            //default powers_image to [4] element of array spells_selected_Image
            spells_selected_Image[4].sprite = spells_selected[4].spell.spell_Image;

            //default powers_image to [5] element of array spells_selected_Image
            spells_selected_Image[5].sprite = spells_selected[5].spell.spell_Image;
        }

        /// <summary>
        /// Builds a new six-slot selection with the same random rules and slot order as the
        /// player's default, without touching spells_selected or the UI.
        /// </summary>
        public SpellInSpellBook[] GetRandomBOTPowersSelected()
        {
            //random attack
            var weaponPower = weaponSpells[Random.Range(0, weaponSpells.Length)];

            //random attack
            var basicPower = basicSpells[Random.Range(0, basicSpells.Length)];

            //random attack
            var superPower = superSpells[Random.Range(0, superSpells.Length)];

            //random shield
            var basicShield = basicShields[Random.Range(0, basicShields.Length)];

            //random healing
            var healing = healingSpells[Random.Range(0, healingSpells.Length)];

            //random shield
            var advancedShield = advancedShields[Random.Range(0, advancedShields.Length)];

            return new SpellInSpellBook[] { weaponPower, basicPower, superPower, basicShield, healing, advancedShield };
        }

        /// <summary>
        /// The info panel always shows the latest click, while only the clicked category's slot and
        /// picture change.
        /// </summary>
        void OnClickSpell(SpellInSpellBook _spell, int position)
        {
            Sprite _powerImage = _spell.spell.spell_Image;

            spell_infoPanel_image.sprite = _powerImage;
            spell_infoPanel_name.text = _spell.spell.spell_name;
            spell_infoPanel_text.text = _spell.spell.spell_description;

            spells_selected[position] = _spell;
            spells_selected_Image[position].sprite = _powerImage;
        }

        public void BackButton()
        {
            // Only reorders canvases, bringing the lobby to the front without deactivating the
            // spell book.
            MainCanvasManager.Instance.ShowMenu(MainCanvasManager.Instance.UIObjects[(int)MainCanvasManager.Menus.LobbyCanvas]);
        }

        public void LanguageSetup()
        {
            spellBookTitle.text = GameWords.Instance.var_78_SpellBookTitle;
            meleeAttacksTitle.text = GameWords.Instance.var_79_MeleeAttacksTitle;
            basicAttacksTitle.text = GameWords.Instance.var_80_BasicAttacksTitle;
            superAttacksTitle.text = GameWords.Instance.var_81_SuperAttacksTitle;
            basicShieldsTitle.text = GameWords.Instance.var_82_BasicShieldsTitle;
            healingPowersTitle.text = GameWords.Instance.var_83_HealingPowersTitle;
            advancedShieldsTitle.text = GameWords.Instance.var_84_AdvancedShieldsTitle;
        }

        /// <summary>
        /// Each call appends the six arrays again; Start calls it once, before the buttons are
        /// hooked.
        /// </summary>
        public void ConfigureListAllPowers()
        {
            allSpells.Add(weaponSpells);
            allSpells.Add(basicSpells);
            allSpells.Add(superSpells);
            allSpells.Add(basicShields);
            allSpells.Add(healingSpells);
            allSpells.Add(advancedShields);
        }
    }
}
