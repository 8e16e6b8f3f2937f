/*
 * A fighter driven by the BattleManager, which sets its state, index and team and calls
 * UpdateAnimator, AttackBehaviour and StopAttackBehaviour. While isAttacking holds, an attack
 * coroutine loops, triggering the attack animation and dealing Damage to the target's HumanoidAI.
 * ReceiveDamage lowers HP and reports it to the HealthManager as a fraction of MaxHP. At zero HP
 * it notifies the BattleManager and destroys the object.
 */
using System.Collections;
using UnityEngine;

public class HumanoidAI : MonoBehaviour
{
    public int HumanIndex;
    public int Row, Column;

    public Teams Team;
    public AIStates AIState;

    public float HP = 100f;
    public float Damage = 20f;
    public float MoveSpeed;
    [Range(0, 2)]
    public float MaxDelay;
    [Range(0.1f, 100.0f)]
    public float AttackDistance;

    public Transform Target;

    // Hidden Variables
    [HideInInspector]
    public NavMeshAgent Agent;

    [HideInInspector]
    public Transform Self;

    [HideInInspector]
    public Animator Anim;
    [HideInInspector]
    public float StartDelay, Distance, direction, AttackAnimTime;

    public bool isSearching, isChasing, isAttacking;

    bool AttackState;
    float MaxHP;

    BattleManager BM;
    HealthManager HM;
    HumanoidAI TargetAI;
    
    #region Initializations
    void Awake()
    {
        Self = GetComponent<Transform>();
        Agent = GetComponent<NavMeshAgent>();
        Anim = GetComponent<Animator>();

        BM = FindObjectOfType<BattleManager>();
        HM = FindObjectOfType<HealthManager>();

        // The starting HP is kept so health can be reported as a fraction.
        MaxHP = HP;
    }
    #endregion

    #region Animations
    public void UpdateAnimator(AIStates State)
    {
        switch (State)
        {
            case AIStates.SEARCHING:
                Anim.SetBool("isRunning", false);
                Anim.SetLayerWeight(1, 0);
                break;

            case AIStates.CHASING:
                Anim.SetBool("isRunning", true);
                Anim.SetLayerWeight(1, 0);
                break;

            case AIStates.ATTACKING:
                Anim.SetBool("isRunning", false);
                Anim.SetLayerWeight(1, 0);
                break;
        }
    }
    #endregion

    #region Attack Behaviour
    public void AttackBehaviour()
    {
        TargetAI = Target.GetComponent<HumanoidAI>();

        StartCoroutine(StartAttack());
    }

    public void StopAttackBehaviour()
    {
        // Stops every coroutine on this object, which ends the StartAttack loop.
        StopAllCoroutines();
    }
    // Main Attack Behaviour Animation
    IEnumerator StartAttack()
    {
        yield return new WaitForSeconds(.1f);
        // Reads the layer-0 clip length after a 0.1 s wait. A 1.0 s clip gives AttackAnimTime 1.5:
        // each swing waits 1.5 s, triggers, then deals damage 1.0 s later.
        AttackAnimTime = Anim.GetCurrentAnimatorClipInfo(0)[0].clip.length + .5f;

        while (isAttacking)
        {
            yield return new WaitForSeconds(AttackAnimTime);
            Anim.SetLayerWeight(1, 1);
            Anim.SetTrigger("Attack");

            yield return new WaitForSeconds(AttackAnimTime / 1.5f);
            if (TargetAI != null)
            {
                TargetAI.ReceiveDamage(Damage);
            }
        }
    }
    #endregion


    #region Take Damage
    public void ReceiveDamage(float DamageAmount)
    {

        HP -= DamageAmount;

        if (Anim != null)
        {
            Anim.SetTrigger("GetHit");
        }

        // HP is clamped to 0, and the BattleManager drops this fighter's health bar, grid entry
        // and list entry before Destroy.
        if (HP <= 0)
        {
            isAttacking = false;
            StopAllCoroutines();

            HP = 0;

            BM.HumanDeath(HumanIndex, Team, Row, Column);
            Destroy(gameObject);
        }

        // Example: starting HP 100 and a 20-point hit report 80 / 100 = 0.8.
        HM.UpdateHealthValue(HumanIndex, Team, HP / MaxHP);
    }
    #endregion
}
