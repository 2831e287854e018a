/*
 * Drives a summoned fighter on its owner's client. Each frame it either picks a random enemy
 * collider nearby or chases and attacks its current target, using the NavMeshAgent and the
 * Animator parameters "Run" and "Attack". Start takes the owner's view from PowerOwnerPhotonView,
 * hands this object's view to that player, and gives SwordCheckCollision this view as the
 * attacker.
 */
using UnityEngine;
using UnityEngine.AI;
using Photon;

namespace Com.Teltara.MagicaeMundi
{
    public class InvocationControl : Photon.MonoBehaviour
    {

        [SerializeField]
        private PhotonView _photonView;

        public PhotonView ownerPhotonView;


        private Transform enemyTarget = null;

        [SerializeField]
        private Animator anim;
        [SerializeField]
        private NavMeshAgent navAgent;

        

        private float distanceFromEnemy;

        /// <summary>
        /// Starts at 1 against waitAttackTime 2, so the first attack comes after about one second
        /// in range rather than two.
        /// </summary>
        private float currentAttackTime = 1f;
        [SerializeField]
        private float waitAttackTime = 2f;

        [SerializeField]
        private float distanceForAttack = 2f;

        [SerializeField]
        private int numberMaxAttacks;

        [SerializeField]
        private PowerOwnerPhotonView powerOwnerPhotonViewScript;

        [SerializeField]
        private SwordCheckCollision swordCheckCollision;

        public LayerMask enemiesLayer;

        public float radiusToDetect = 0.5f;


        void Start()
        {
            ownerPhotonView = powerOwnerPhotonViewScript.powerOwnerPhotonView;
            // Ownership goes to the owner view's player, so Update runs the AI on that client;
            // other clients disable this component on their first Update.
            _photonView.TransferOwnership(ownerPhotonView.owner);
            swordCheckCollision.powerOwnerPhotonView = _photonView;
        }

        void Update()
        {
            if (_photonView.isMine == false)
            {
                this.enabled = false;
                return;
            }

            // InvocationHealth sets Dead on death; once it is true the agent is switched off so
            // the body stops moving.
            if (anim.GetBool("Dead") == false)
            {
                MoveAndAttack();

            }
            else
            {
                navAgent.enabled = false;
            }
        }

        void MoveAndAttack()
        {
            if (enemyTarget)
            {
                distanceFromEnemy = Vector3.Distance(this.transform.position, enemyTarget.position);

                if (distanceFromEnemy > distanceForAttack)
                {
                    // While the Power state is in its first 99% of play, the fighter waits instead
                    // of chasing, which lets that animation finish.
                    if (anim.GetCurrentAnimatorStateInfo(0).IsName("Power"))
                    {
                        if (anim.GetCurrentAnimatorStateInfo(0).normalizedTime <= 0.99f)
                        {

                            return;
                        }
                    }


                    navAgent.isStopped = false;

                    anim.SetBool("Run", true);
                    anim.SetInteger("Attack", 0);

                    navAgent.SetDestination(enemyTarget.position);

                }
                else
                {

                    navAgent.isStopped = true;

                    anim.SetBool("Run", false);

                    // The target position is flattened to this height so the turn is only around
                    // the vertical axis; Slerp at 5 × deltaTime eases toward it over several
                    // frames.
                    Vector3 relPos = new Vector3(enemyTarget.position.x, transform.position.y, enemyTarget.position.z);
                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(relPos - this.transform.position), 5f * Time.deltaTime);

                    if (currentAttackTime >= waitAttackTime)
                    {
                        // Random.Range with ints excludes the max, so numberMaxAttacks + 1 gives
                        // attack values 1 through numberMaxAttacks; for example, 3 yields 1, 2 or
                        // 3.
                        anim.SetInteger("Attack", UnityEngine.Random.Range(1, numberMaxAttacks + 1));
                        currentAttackTime = 0f;
                    }
                    else
                    {
                        currentAttackTime += Time.deltaTime;
                    }
                }
            }
            else
            {
                navAgent.isStopped = true;
                anim.SetInteger("Attack", 0);
                anim.SetBool("Run", false);


                DetectEnemiesAround();
            }
        }

        void DetectEnemiesAround()
        {
            // Searching happens only without a target, and the pick is random among colliders on
            // enemiesLayer within radiusToDetect.
            if (enemyTarget) { return; }

            Collider[] colliders = Physics.OverlapSphere(this.transform.position, radiusToDetect, enemiesLayer);

            if (colliders.Length != 0)
            {

                enemyTarget = colliders[Random.Range(0, colliders.Length)].GetComponent<Transform>();


                // If the pick is the owner's own view, the target is dropped and another search
                // runs next frame.
                if (enemyTarget.GetComponent<PhotonView>().viewID == ownerPhotonView.viewID)
                {
                    enemyTarget = null;
                }
            }
        }

        public void SetSwordActive()
        {
            swordCheckCollision.swordDamageIsActive = true;
        }

        public void SetSwordInactive()
        {
            swordCheckCollision.swordDamageIsActive = false;
        }


        void OnDrawGizmosSelected()
        {
            // Drawn only in edit mode, showing the detection radius as a yellow sphere when the
            // object is selected.
            if (Application.isPlaying) { return; }



            Gizmos.color = Color.yellow;
            Gizmos.DrawSphere(this.transform.position, radiusToDetect);

        }
    }
}
