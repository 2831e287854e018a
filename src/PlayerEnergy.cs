using UnityEngine;
using UnityEngine.UI;

namespace Com.Teltara.MagicaeMundi
{
    /// <summary>
    /// Energy runs from 0 to energyTotal, and the icon shows it as a fraction of that total.
    /// </summary>
    public class PlayerEnergy : MonoBehaviour
    {
        #region VARIABLES

        [SerializeField]
        private float energyTotal = 100f;

        [SerializeField]
        private float energy = 100f;

        // Icon used to represent the energy
        [SerializeField]
        private Image energy_Img;

        #endregion

        // Called on the script's first execution
        void Awake()
        {
            UpdateEnergyIcon();
        }

        // Update is called once per frame
        void Update()
        {
            // Recovery is 2.5 per second. For example, going from 0 back to 100 takes 40 seconds.
            recoveryEnergy();
        }

        // Method that subtracts the defined value from energy of the player
        public void LessEnergy(float amount)
        {
            // Subtrai o valor de energia informado do valor atual de energia
            energy -= amount;

            // Atualiza o icone da energia
            UpdateEnergyIcon();

            // Define o valor de energia mínimo
            if (energy < 0f) { energy = 0f; }
        }

        public float CurrentEnergy
        {
            get { return energy; }
            // The setter neither clamps nor refreshes the icon. The icon only updates again when
            // recovery runs, which happens while energy is below energyTotal.
            set { energy = value; }
        }

        #region MY_METHODS

        // Metodo que realiza a recuperacao da energia do jogador
        private void recoveryEnergy()
        {
            // Only is less than the total energy
            if (energy < energyTotal)
            {
                // Add to the current energy
                energy += 2.5f * Time.deltaTime;

                // Atualiza o icone da energia
                UpdateEnergyIcon();
            }
        }

        // Method to update the energy value on the UI icon
        private void UpdateEnergyIcon()
        {
            // For example, 40 of 100 gives a fillAmount of 0.4.
            energy_Img.fillAmount = energy / energyTotal;
        }
        #endregion
    }
}
