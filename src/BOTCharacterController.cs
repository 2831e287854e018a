/*
 * Drives a networked bot on the Photon master client. Each frame, Update skips the frame when the
 * client is not master, players are still loading, or the bot is dead, off the NavMesh or
 * staggered; otherwise MoveAndAttack either runs toward the target with the NavMeshAgent or fires
 * a numbered power through BOTPowersController, based on distance and line of sight. With no
 * target it stops and DetectEnemiesAround picks a random collider on the enemies layer, sending
 * its view ID to the other clients. Animator parameters "Run", "Attack", "Dead" and "Damage
 * Received" are the state shared with BOTHealth and End_Power.
 */
using UnityEngine;
using UnityEngine.AI;

namespace Com.Teltara.MagicaeMundi
{
    public class BOTCharacterController : Photon.PunBehaviour
    {
        #region PRIVATE VARIABLES

        /// <summary>
        /// Attack cooldown counter and its threshold, changed only by CheckCurrentAttackTime.
        /// Starting at 1 against 2 makes the first timed attack come about one second of qualifying
        /// frames sooner than later ones.
        /// </summary>
        float currentAttackTime = 1;
        float waitAttackTime = 2;

        [SerializeField]
        private NavMeshAgent navAgent;

        [SerializeField]
        float distanceForMeleeAttack = 2f;

        [SerializeField]
        float distanceForBasicMagicAttack = 40;

        [SerializeField]
        float distanceForSuperMagicAttack = 10;

        float distanceFromEnemy;

        [SerializeField]
        int numberMaxAttacks;

        [SerializeField]
        private Animator anim;

        [SerializeField]
        private BOTPowersController _BOTPowersController;

        [SerializeField]
        private BOTHealth _BOTHealth;

        public LayerMask enemiesLayer;

        public float radiusToDetectEnemies = 100.0f;

        public Transform enemyTarget;

        private RaycastHit hit;

        [SerializeField]
        Transform BOTAiming;

        [SerializeField]
        private PhotonView _photonView;

        #endregion


        #region UNITY FUNCTIONS

        /// <summary>
        /// Only the master client runs the AI; other clients get the target and health through
        /// RPCs.
        /// </summary>
        void Update()
        {
            if (!PhotonNetwork.isMasterClient)
            {
                // * RETURN IF NOT MASTER_CLIENT
                return;
            }
            if (!PlayerNetwork.Instance.allPlayersAreInTheScene)
            {
                // * RETURN IF ALL PLAYERS ARE NOT IN SCENE
                return;
            }

            if (anim.GetBool("Dead"))
            {
                // * RETURN IF PLAYER IS DEAD
                navAgent.enabled = false;
                return;
            }

            // Turning the agent off and on again sets it up anew so it can be placed on the
            // NavMesh. The frame is skipped because SetDestination and isStopped need an agent
            // that is on a mesh.
            if (!navAgent.isOnNavMesh)
            {
                navAgent.enabled = false;
                navAgent.enabled = true;
                return;
            }

            // * RETURN IF PLAYER IS HURTED
            if (anim.GetInteger("Damage Received") > 0)
            {
                // A positive "Damage Received" is set by BOTHealth on a hit and cleared by
                // End_PlayerHitted, so the bot does nothing while staggered.
                return;
            }

            MoveAndAttack();
        }

        #endregion


        #region MOVING AND ATTACKING

        /// <summary>
        /// The distance bands are built on multiples of distanceForMeleeAttack. With defaults 2, 10
        /// and 40, a visible enemy at 8 calls power 1 when the cooldown allows and also power 2. At
        /// 4 the bot closes in, and at 1.5 it uses power 0 when the cooldown allows. A distance of
        /// exactly 6 matches none of the inner branches.
        /// </summary>
        void MoveAndAttack()
        {
            if (enemyTarget)
            {
                distanceFromEnemy = Vector3.Distance(transform.position, enemyTarget.position);

                // Power 4 comes first: whenever it is not loading it is fired and the rest of the
                // frame is skipped.
                if (!_BOTPowersController.powersAreLoading[4])
                {
                    ExecutePower(4);

                    return;
                }

                // Being out of basic-magic range or having a blocked line of sight both lead to
                // chasing.
                if (distanceFromEnemy > distanceForBasicMagicAttack || !CheckIfEnemyIsVisible())
                {
                    RunToTarget();
                }
                else
                {
                    // The && short-circuits, so the shared cooldown only advances while the enemy
                    // is in this band or in the melee band.
                    if (distanceFromEnemy > distanceForMeleeAttack * 3 && CheckCurrentAttackTime())
                    {
                        ExecutePower(1);
                    }

                    if (distanceFromEnemy > distanceForMeleeAttack * 3 && distanceFromEnemy <= distanceForSuperMagicAttack)
                    {
                        ExecutePower(2);
                    }

                    if (distanceFromEnemy < distanceForMeleeAttack * 3 && distanceFromEnemy > distanceForMeleeAttack)
                    {
                        RunToTarget();
                    }

                    if (distanceFromEnemy <= distanceForMeleeAttack && CheckCurrentAttackTime())
                    {
                        ExecutePower(0);
                    }
                }
            }
            else
            {
                anim.SetBool("Run", false);
                navAgent.isStopped = true;
                anim.SetFloat("Attack", 0.0f);

                DetectEnemiesAround();
            }
        }

        /// <summary>
        /// Once enemyTarget is set it is never cleared here, so a new search only happens after it
        /// becomes null.
        /// </summary>
        void DetectEnemiesAround()
        {
            if (enemyTarget)
            {
                return;
            }

            Collider[] colliders = Physics.OverlapSphere(transform.position, radiusToDetectEnemies, enemiesLayer);

            if (colliders.Length != 0)
            {
                // The collider is picked at random; if it is the bot's own, the pick is dropped
                // and the search runs again on a later frame.
                enemyTarget = colliders[Random.Range(0, colliders.Length)].GetComponent<Transform>();

                if (enemyTarget.transform == this.transform)
                {
                    enemyTarget = null;

                    return;
                }

                // Other clients resolve the target by view ID, so the chosen collider's object
                // must carry a PhotonView.
                _photonView.RPC("RPC_SyncEnemyTarget", PhotonTargets.Others, enemyTarget.gameObject.GetComponent<PhotonView>().viewID);
            }
        }

        [PunRPC]
        void RPC_SyncEnemyTarget(int id)
        {
            enemyTarget = PhotonView.Find(id).gameObject.transform;
        }

        /// <summary>
        /// Editor view of the detection and attack radii, drawn as solid yellow spheres only
        /// outside play mode.
        /// </summary>
        void OnDrawGizmosSelected()
        {
            // * RETURN IF PLAYING!
            if (Application.isPlaying)
            {
                return;
            }                

            Gizmos.color = Color.yellow;
            Gizmos.DrawSphere(transform.position, radiusToDetectEnemies);

            Gizmos.DrawSphere(transform.position, distanceForBasicMagicAttack);
            Gizmos.DrawSphere(transform.position, distanceForMeleeAttack);
            Gizmos.DrawSphere(transform.position, distanceForSuperMagicAttack);
        }

        #endregion 


        #region UTILITY FUNCTIONS

        /// <summary>
        /// Clearing "Attack" lets RunToTarget move the bot again.
        /// </summary>
        public void End_Power()
        {
            anim.SetFloat("Attack", 0.0f);
        }

        /// <summary>
        /// Returns true when the first thing hit carries any PhotonView, not only the target. The
        /// ray starts at BOTAiming, but its direction is taken from the bot's root position.
        /// </summary>
        bool CheckIfEnemyIsVisible()
        {
            if(Physics.Raycast(BOTAiming.transform.position, enemyTarget.position - transform.position, out hit))
            {
                if (hit.transform.gameObject.GetComponent<PhotonView>())
                {
                    return true;
                }
            }
            

            return false;
        }

        /// <summary>
        /// The bot does not move while "Attack" is above zero. The destination is set again on each
        /// call, so the agent follows a moving target.
        /// </summary>
        void RunToTarget()
        {
            if(anim.GetFloat("Attack") > 0)
            {
                return;
            }

            anim.SetBool("Run", true);
            navAgent.SetDestination(enemyTarget.position);
            navAgent.isStopped = false;
        }

        void ExecutePower(int _number)
        {
            anim.SetBool("Run", false);
            navAgent.isStopped = true;

            // * Fix this item to look forward
            Vector3 currentTargetPosition = new Vector3(enemyTarget.position.x - 0.5f, transform.position.y, enemyTarget.position.z);
            // A Slerp factor of 5 * deltaTime turns only part of the way per call, about 8% of the
            // remaining angle at 60 fps, so the facing converges over several frames.
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(currentTargetPosition - transform.position), 5f * Time.deltaTime);

            _BOTPowersController.SetPowerSelected(_number);
            _BOTPowersController.ExecutePower();
        }

        /// <summary>
        /// When ready, the counter resets to zero and returns true; otherwise it adds this frame's
        /// deltaTime. With waitAttackTime 2, a timed attack comes back after about 2 seconds of
        /// calls.
        /// </summary>
        bool CheckCurrentAttackTime()
        {
            if(currentAttackTime >= waitAttackTime)
            {
                currentAttackTime = 0.0f;
                return true;
            }
            else
            {
                currentAttackTime += Time.deltaTime;
                return false;
            }
        }

        #endregion
    }
}
