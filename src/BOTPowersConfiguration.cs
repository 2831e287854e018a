// -----------------------------------------------------------------------
// Configuración de Poderes de los BOT en el juego (magias)
// -----------------------------------------------------------------------

using System.Collections;
using UnityEngine;

namespace Com.Teltara.MagicaeMundi
{
    //Serializa todos los poderes de este Personaje, Prefabs, animaciones, Radioss, delays y todo lo necesario para ejecutar el Poder
    public class BOTPowersConfiguration : Photon.PunBehaviour
    {
        /// <summary>
        /// Matched by GameObject name against each spell's spawn position. Names must be unique
        /// here, since a later match overwrites an earlier one.
        /// </summary>
        [SerializeField]
        private GameObject[] spawn_Points_in_Player; //Puntos de spawn de cada poder (Cada personaje tiene 7)
        /// <summary>
        /// Rotated toward the enemy when a spell spawns with camera rotation. Only its rotation is
        /// given to the spell; position still comes from the spawn point.
        /// </summary>
        [SerializeField]
        private Transform BOT_Aiming;

        [SerializeField]
        private PhotonView _photonView = null;

        //Poderes
        public GameObject playerSword;

        [SerializeField]
        private int MeleeAtack_Damage;

        //Animaciones
        [SerializeField]
        private Animator anim; //Animator del personaje, se sirve en el Inspector de Unity

        private AnimatorOverrideController animatorOverrideController;

        [SerializeField]
        private BOTCharacterController _BOTCharacterController;

        /// <summary>
        /// Filled in Awake. Index i of every powers_* array below refers to entry i of this array.
        /// </summary>
        private SpellInSpellBook[] spellBook_selected; //Los 6 Poderes con los que se ha equipado el BOT

        private GameObject powerSpawned; //Poder que ha sido hecho Spawn

        //Recogemos toda la informacion del contenido de cada poder para poder ser accesible desde el AnimationEventsController
        private void Awake()
        {

            // The storage arrays hold six slots and SetupAnimations reads all six, so this list
            // must have exactly six entries.
            spellBook_selected = SpellBook.Instance.GetRandomBOTPowersSelected();

            for (int i = 0; i < spellBook_selected.Length; i++)
            {

                // The mobile prefab is used only when one exists; otherwise both platforms share
                // the standard prefab.
                if (GameSettings.Instance.gameForMobiles && spellBook_selected[i].spell.spell_prefab_Mobile != null)
                {

                    powers_prefab[i] = spellBook_selected[i].spell.spell_prefab_Mobile; //Seteamos el Prefab del Poder Nro i

                }
                else
                {

                    powers_prefab[i] = spellBook_selected[i].spell.spell_prefab; //Seteamos el Prefab del Poder Nro i

                }

                string powerSpawnPosition_Name = spellBook_selected[i].spell.spell_spawn_position.name; //Obtenemos el nombre de la posición en este Poder

                //Buscamos en los Puntos de spawn del personaje la posición que tiene este Poder
                foreach (var item in spawn_Points_in_Player)
                {

                    // If no spawn point name matches, the slot keeps its previous value, which is
                    // null on the first fill.
                    if (item.name == powerSpawnPosition_Name)
                    {

                        powers_spawn_point[i] = item;

                    }

                }

                powers_type_for_Animator[i] = spellBook_selected[i].spell.powerType; //Seteamos el Tipo de animación para el Animator
                powers_Animation_Clip[i] = spellBook_selected[i].spell.spell_animation_clip; //Seteamos la animación de este Poder
                powers_Animation_Speed[i] = spellBook_selected[i].spell.spell_animation_speed; //Seteamos la velocidad de la animación del Poder

                powers_spawnRotation_is_equal_camera[i] = spellBook_selected[i].spell.spell_spawnRotation_equals_camera;
            }


            //Obtenemos el Arma del Poder Nro 0
            playerSword = Instantiate(powers_prefab[0], powers_spawn_point[0].transform.position, powers_spawn_point[0].transform.rotation);
            // Slot 0 is always the melee weapon. It is created once here, parented to its spawn
            // point, and shown or hidden by BOTPowersController.SetPowerSelected.
            playerSword.transform.parent = powers_spawn_point[0].transform; //Lo emparentamos


            //Creamos una copia del Animator Controler para poder intercambiar las animaciones de los poderes que participarán en la batalla
            //Copiamos el Animator Controller
            /* Obtenemos la animación de el Attack del Poder Nro. 1, y asignamos la animación del Poder 1 al que tenemos que ejecutar en la batalla
             La transición Attack se ejecuta con cada click de Ataque*/
            SetupAnimations();
        }

        /// <summary>
        /// Runs after Awake, so spellBook_selected is filled before the sync coroutine reads it.
        /// </summary>
        private void Start()
        {

            StartCoroutine(WaitAndSynchronizePowers());

        }

        //Cargamos las animaciones de los poderes en la copia del AnimatorController
        private void SetupAnimations()
        {

            // Wraps the shared controller so clip swaps affect only this character's Animator.
            animatorOverrideController = new AnimatorOverrideController(anim.runtimeAnimatorController);
            anim.runtimeAnimatorController = animatorOverrideController;

            // Keys are clip names in the base controller, and renaming those clips there breaks
            // these overrides. Clips 0 to 5 map to "Powers 1 - 1" through "Powers 6 - 1".
            animatorOverrideController["Powers 1 - 1"] = powers_Animation_Clip[0];
            animatorOverrideController["Powers 2 - 1"] = powers_Animation_Clip[1];
            animatorOverrideController["Powers 3 - 1"] = powers_Animation_Clip[2];
            animatorOverrideController["Powers 4 - 1"] = powers_Animation_Clip[3];
            animatorOverrideController["Powers 5 - 1"] = powers_Animation_Clip[4];
            animatorOverrideController["Powers 6 - 1"] = powers_Animation_Clip[5];

        }

        /* Eventos de Nuestra Animación */

        // INIT POWER WEAPON  (Activamos área de daño e información del arma )
        private void WeaponPowerStart()
        {

            // Called by an animation event. Together with WeaponPowerEnd it bounds the window in
            // which the sword deals damage, so the slot 0 prefab needs SwordCheckCollision on its
            // root.
            playerSword.GetComponent<SwordCheckCollision>().swordDamageIsActive = true;
            playerSword.GetComponent<SwordCheckCollision>().damageCount = MeleeAtack_Damage;

            //Seteamos el PhotonView del poder para que al atacar el colider de la espada sepa el PhotonView del personaje que causo el daño
            playerSword.GetComponent<SwordCheckCollision>().powerOwnerPhotonView = _photonView;

        }

        //END POWER WEAPON (Desactivamos área de daño e información del arma )
        private void WeaponPowerEnd()
        {

            playerSword.GetComponent<SwordCheckCollision>().swordDamageIsActive = false;

        }

        //Spawn Power & Throw to the air
        private void SpawnAndThrowPower(int powerNumber)
        {
            //Ejecutamos el Poder
            StartExecuteSpell(powers_prefab[powerNumber], powers_spawn_point[powerNumber], powers_spawnRotation_is_equal_camera[powerNumber]);

        }

        //Spawneamos el poder pero esperamos a que se termine su animación para lanzarlo (ejemplo kamehameaha)
        private void SpawnPowerToLoadItBeforeThrow(int powerNumber)
        {

            //Ejecutamos el Poder
            powerSpawned = Instantiate(powers_prefab[powerNumber], powers_spawn_point[powerNumber].transform.position, powers_spawn_point[powerNumber].transform.rotation); //Ejecutamos el poder
            // Prefabs used this way need a "Collision" child with RFX1_TransformMotion. Disabling
            // it holds the power at the spawn point until ThrowFarLoadedPower enables it again.
            powerSpawned.transform.Find("Collision").GetComponent<RFX1_TransformMotion>().enabled = false; //Desactivamos el componente que lanza hacia delante el poder
            powerSpawned.transform.parent = powers_spawn_point[powerNumber].transform;

            //Seteamos el PhotonView del poder para que al atacar, el collider del poder sepa el PhotonView del personaje que lo ha lanzado
            powerSpawned.transform.Find("PowerOwnerPhotonView").GetComponent<PowerOwnerPhotonView>().powerOwnerPhotonView = _photonView;

        }

        /*Lanzamos el poder en lnea recta*/
        //Event para lanzar el poder en linea recta con su animación 1-> Call this function from animation
        private void ThrowFarLoadedPower()
        {
            //En lugar de lanzar hacia adelante el poder, hacemos que el poder se apunte hacia el Player y luego lo lanzamos

            var playerPos = _BOTCharacterController.enemyTarget;
            // The aim point is 0.4 units along negative world X and 1 unit above the target's
            // pivot.
            var target = new Vector3(playerPos.position.x - 0.4f, playerPos.position.y + 1, playerPos.position.z);

            // Aims the power left in powerSpawned, so SpawnPowerToLoadItBeforeThrow must have run
            // first. Unparenting before rotating makes the rotation below a world rotation that no
            // longer follows the spawn point.
            powerSpawned.transform.parent = null; //Despegamos el poder que habíamos emparentado al spawner
            // Slerp clamps t to 1. At 60 fps t = 100 × 0.0167 ≈ 1.67, so the power faces the
            // target fully; only above 100 fps does it turn part way.
            powerSpawned.transform.rotation = Quaternion.Slerp(powerSpawned.transform.rotation, Quaternion.LookRotation(target - powerSpawned.transform.position), 100 * Time.deltaTime);

            powerSpawned.transform.Find("Collision").GetComponent<RFX1_TransformMotion>().enabled = true; //Activamos el componente que lanza hacia delante el poder

        }

        //Ejecuta el poder con sus parámetros
        void StartExecuteSpell(GameObject spell_Prefab, GameObject spell_Position, bool _spell_spawnRotation_is_equals_camera)
        {

            // Defaults to the spawn point's own rotation.
            var givenRotation = spell_Position.transform;

            if (_spell_spawnRotation_is_equals_camera)
            {

                //En lugar de lanzar hacia adelante el poder, hacemos que el poder se apunte hacia el Player y luego lo lanzamos

                var playerPos = _BOTCharacterController.enemyTarget; //Enemigo al que tenemos que apuntar antes de lanzar
                var target = new Vector3(playerPos.position.x - 0.4f, playerPos.position.y + 1, playerPos.position.z); //Posición a pocas unidades del enemigo

                // This is the same clamped Slerp as in ThrowFarLoadedPower, so below 100 fps the
                // aim snaps onto the target in one call.
                BOT_Aiming.transform.rotation = Quaternion.Slerp(BOT_Aiming.transform.rotation, Quaternion.LookRotation(target - BOT_Aiming.transform.position), 100 * Time.deltaTime); //Apuntamos al enemigo desde nuestra posicion

                givenRotation = BOT_Aiming;

            }

            //Ejecutamos el Poder
            GameObject spellObj = Instantiate(spell_Prefab, spell_Position.transform.position, givenRotation.transform.rotation);

            //Seteamos el PhotonView del poder para que al atacar, el collider del poder sepa el PhotonView del personaje que lo ha lanzado
            spellObj.transform.Find("PowerOwnerPhotonView").GetComponent<PowerOwnerPhotonView>().powerOwnerPhotonView = _photonView;

        }


        /*Sincronizamos los poderes del personaje en las otras instancias para poder ejecutar su Prefeb, el Transform de su
         posición de Spawn y la Rotación de ambos - transform y Poder - */
        IEnumerator WaitAndSynchronizePowers()
        {

            bool powers_synchronized = false; //Estado del player - SpawnAleatorio ya seleccionado/No seleccionado

            //Mientras player no esta sincronziado con el selector de spawns
            while (!powers_synchronized)
            {

                //Si la instancia es MasterClient y todos los players hacen Connect estarán en la sala y nosotros seremos los encargados de hacer el Spawn de cada Player
                if (PhotonNetwork.isMasterClient && PlayerNetwork.Instance.allPlayersAreInTheScene)
                {

                    //Recogemos el _photonView de la instancia actual para pasarsela a las demás instancias y que identifiquen el PJ y actualicen sus poderes
                    for (int i = 0; i < spellBook_selected.Length; i++)
                    {

                        // Only the master client sends, one RPC per slot carrying the spell name
                        // and slot index. After that the loop ends; other clients keep polling
                        // once a second.
                        _photonView.RPC("RPC_SynchronizePowers", PhotonTargets.Others, _photonView.viewID, spellBook_selected[i].name, i);

                    }

                    powers_synchronized = true;

                }

                yield return new WaitForSeconds(1);

            }

        }

        //Cambiamos los poderes del BOT que ha sido enviado desde la instancia MasterClient
        [PunRPC]
        void RPC_SynchronizePowers(int _viewID, string _name, int position)
        {

            if (_photonView.viewID != _viewID) return; //Comprobamos que el PhotonView que nos viene por parametro sea el nuestro (Con esto comprobamos que el personaje actual es correcto)

            //Buscamos en todos los hechizos comprables con dinero del juego el elegido por el jugador para recoger la información de este
            foreach (var spellbook_list in SpellBook.Instance.allSpells)
            {

                // Searches every spellbook list by name. If several spells share a name the last
                // one wins; if none matches, the slot keeps its current values.
                foreach (var spell in spellbook_list)
                {

                    if (spell.name == _name)
                    {

                        if (GameSettings.Instance.gameForMobiles && spell.spell.spell_prefab_Mobile != null)
                        {

                            powers_prefab[position] = spell.spell.spell_prefab_Mobile;

                        }
                        else
                        {

                            powers_prefab[position] = spell.spell.spell_prefab;

                        }

                        string powerSpawnPosition_Name = spell.spell.spell_spawn_position.name; //Obtenemos el nombre de la posición en este Poder

                        //Buscamos en los Puntos de spawn del personaje la posición que tiene este Poder
                        foreach (var _item in spawn_Points_in_Player)
                        {

                            if (_item.name == powerSpawnPosition_Name)
                            {

                                powers_spawn_point[position] = _item;

                            }

                        }

                        powers_type_for_Animator[position] = spell.spell.powerType;
                        powers_Animation_Speed[position] = spell.spell.spell_animation_speed;
                        powers_Animation_Clip[position] = spell.spell.spell_animation_clip; //Seteamos la animación de este Poder
                        powers_spawnRotation_is_equal_camera[position] = spell.spell.spell_spawnRotation_equals_camera;
                        // The slot's clip replaces "Powers n - 1" as in SetupAnimations.
                        animatorOverrideController["Powers " + (position + 1) + " - 1"] = powers_Animation_Clip[position];

                    }
                }

            }

        }

        //Variables de Almacenamiento
        private GameObject[] powers_prefab = new GameObject[6];
        /// <summary>
        /// All storage arrays are sized 6, and an index above 5 throws IndexOutOfRangeException.
        /// </summary>
        private GameObject[] powers_spawn_point = new GameObject[6];

        public int[] powers_type_for_Animator = new int[6];
        public AnimationClip[] powers_Animation_Clip = new AnimationClip[6];
        public float[] powers_Animation_Speed = new float[6];

        public bool[] powers_spawnRotation_is_equal_camera = new bool[6];

    }

}
