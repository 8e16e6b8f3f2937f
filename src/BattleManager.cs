using System.Collections.Generic;
using System.Collections;
using UnityEngine;

/// <summary>
/// Holds both teams. At battle start it assigns indices, layers and health bars, then ticks each
/// fighter's search, chase and attack state every UpdateInterval seconds.
/// </summary>
public class BattleManager : MonoBehaviour {

    public float UpdateInterval;

    public List<HumanoidAI> TeamA = new List<HumanoidAI>(),
        TeamB = new List<HumanoidAI>();

    HealthManager HM;
    GridManager GM;
    void Start()
    {
        HM = GetComponent<HealthManager>();
        GM = GetComponent<GridManager>();
    }

    public void AddtoManager(Teams Team, HumanoidAI Character)
    {
        switch(Team)
        {
            case Teams.TeamA:
                TeamA.Add(Character);
                break;

            case Teams.TeamB:
                TeamB.Add(Character);
                break;

        }
    }

    public void InitializeAI()
    {
        StartCoroutine(InitializeAI_C());
    }

    // Coroutine for each team
    IEnumerator InitializeAI_C()
    {
        // Waiting for the end of the frame lets fighters added to the lists during this frame be
        // included.
        yield return new WaitForEndOfFrame();

        // Team A
        for (int i = 0; i < TeamA.Count; i++)
        {
            // A random delay between 0 and MaxDelay staggers fighters. SearchBehaviour reuses it
            // before every search.
            TeamA[i].StartDelay = Random.Range(0.0f, TeamA[i].MaxDelay);

            // HumanIndex is the fighter's position in its own team list at start. Health bars are
            // keyed by this index together with the team.
            TeamA[i].HumanIndex = i;
            TeamA[i].Agent.speed = TeamA[i].MoveSpeed;

            TeamA[i].Team = Teams.TeamA;

            // Layer 10 is Team A and layer 11 is Team B, the same values GridCell.SpawnObject
            // uses.
            TeamA[i].gameObject.layer = 10;
            HM.GenerateHealthElement(TeamA[i].HumanIndex, TeamA[i].Self, TeamA[i].Team);

            StartCoroutine(ActivateHuman(TeamA[i]));


        }

        // Team B
        for (int i = 0; i < TeamB.Count; i++)
        {
            TeamB[i].StartDelay = Random.Range(0.0f, TeamB[i].MaxDelay);

            TeamB[i].HumanIndex = i;
            TeamB[i].Agent.speed = TeamB[i].MoveSpeed;

            TeamB[i].Team = Teams.TeamB;

            TeamB[i].gameObject.layer = 11;
            HM.GenerateHealthElement(TeamB[i].HumanIndex, TeamB[i].Self, TeamB[i].Team);

            StartCoroutine(ActivateHuman(TeamB[i]));


        }
    }

    // Humans are activated after a random delay at the start of the battle
    IEnumerator ActivateHuman(HumanoidAI Human)
    {
        yield return new WaitForSeconds(Human.StartDelay);

        Human.Anim.enabled = true;

        StartCoroutine(AIBehaviour(Human));
    }

    // AI checks every update interval to see what it is up to, until it is destroyed
    IEnumerator AIBehaviour(HumanoidAI Human)
    {
        while (true)
        {
            // This is going to be the main behaviour update section
            yield return new WaitForSeconds(UpdateInterval);

            // A destroyed fighter tests false, and its loop ends.
            if (!Human)
            {
                yield break;
            }

            CheckState(Human);

        }
    }

    /// <summary>
    /// SEARCHING moves to CHASING once a target is set, CHASING moves to ATTACKING within
    /// AttackDistance, and any state falls back to SEARCHING when the target is gone. A destroyed
    /// target tests false in these checks.
    /// </summary>
    void CheckState(HumanoidAI Human)
    {
        switch (Human.AIState)
        {
            // check if you have a target, if so, chase it, else search again
            case AIStates.SEARCHING:
                {
                    if (!Human.Target)
                    {
                        // This is to prevent calling the search multiple times
                        if (!Human.isSearching)
                        {
                            Human.isSearching = true;
                            StartCoroutine(SearchBehaviour(Human));
                        }
                    }

                    else
                    {
                        Human.AIState = AIStates.CHASING;
                    }

                    break;
                }

            // If there is a target, chase it
            // else search again
            case AIStates.CHASING:
                {
                    if (Human.Target)
                    {
                        ChaseBehaviour(Human);   
                    }

                    else
                    {
                        Human.AIState = AIStates.SEARCHING;
                    }
                    
                    break;
                }

            // If there is a target, keep attacking
            // else search again
            case AIStates.ATTACKING:
                {
                    if (Human.Target)
                    {
                        AttackBehaviour(Human);
                    }

                    else
                    {
                        Human.AIState = AIStates.SEARCHING;
                        Human.isAttacking = false;
                    }
                    
                    break;
                }

          

        }
      
    }

    void ChaseBehaviour(HumanoidAI Human)
    {
        Human.isChasing = true;
        Human.UpdateAnimator(Human.AIState);

        // The agent is resumed and its destination refreshed on every tick, because the target may
        // have moved.
        ToggleAgent(true, Human);

        // Agent chases the human
        if(Human.Agent != null)
        {
            Human.Agent.SetDestination(Human.Target.position);
        }

        // if there is a target, if not, start searching, Confirm distance
        if (Human.Target)
        {
            Human.Distance = Vector3.Distance(Human.Self.position, Human.Target.position);

            // Once the target is within the defined distance start attacking
            if (Human.Distance <= Human.AttackDistance)
            {
                // The agent is stopped so the fighter holds its position while attacking.
                ToggleAgent(false, Human);

                // State changes only if theres a valid target
                Human.AIState = AIStates.ATTACKING;
                Human.isChasing = false;
            }
        }

        // Else if there is no target, go back to search
        else
        {
            Human.isChasing = false;
            Human.AIState = AIStates.SEARCHING;
        }
            
    }

    // Search for a target
    IEnumerator SearchBehaviour(HumanoidAI Human)
    {
        // Set Idle Animation
        Human.UpdateAnimator(Human.AIState);

        // Add a random delay
        yield return new WaitForSeconds(Human.StartDelay);
        // The agent is stopped so the fighter stands still while it looks for a target.
        ToggleAgent(false, Human);

        // Based on the team its going to search for targets from the opposite team
        switch (Human.Team)
        {
            case Teams.TeamA:
                SearchForTarget(TeamB, Human);
                break;

            case Teams.TeamB:
                SearchForTarget(TeamA, Human);
                break;

        }
    }

    // Attack Behaviour
    void AttackBehaviour(HumanoidAI Human)
    {
        if (Human.Target)
        {
            // Set Rotation towards target
            Quaternion TargetRotation = Quaternion.LookRotation(Human.Target.position - Human.Self.position);
            // The factor Time.deltaTime * 50 is about 0.83 at 60 fps, so the turn nearly snaps. It
            // is applied once per UpdateInterval tick, not every frame.
            Human.Self.rotation = Quaternion.Lerp(Human.Self.rotation, TargetRotation, Time.deltaTime * 50.0f);

            // Get facing direction towards the target
            Vector3 dir = (Human.Target.position - Human.Self.position).normalized;
            // The dot product of unit vectors is the cosine of the angle between them. Above 0.9
            // means the fighter faces within about 26 degrees of the target.
            Human.direction = Vector3.Dot(dir, Human.Self.forward);

            // Get target distance        
            Human.Distance = Vector3.Distance(Human.Self.position, Human.Target.position);
            

            // Attack Target
            if (Human.direction > .9f && Human.Distance <= Human.AttackDistance)
            {
                // Attack only once
                if (!Human.isAttacking)
                {
                    Human.isAttacking = true;

                    Human.AttackBehaviour();
                    Human.UpdateAnimator(Human.AIState);
                }
            }

            else
            {
                // Leaving the facing cone or the range cancels the attack loop. The fighter then
                // chases and re-aims on later ticks.
                Human.isAttacking = false;
                Human.StopAttackBehaviour();

                Human.AIState = AIStates.CHASING;
            }

        }
        else
        {
            Human.AIState = AIStates.SEARCHING;
            Human.isAttacking = false;         
        }
    }
  
    // Its searches for the closest target
    void SearchForTarget(List<HumanoidAI> Team, HumanoidAI Human)
    {
        // Find the closest target
        float ShortestDistance = float.PositiveInfinity;

        for (int i = 0; i < Team.Count; i++)
        {
            // Get the difference between the positions
            Vector3 Dir = Team[i].Self.position - Human.Self.position;

            // Confirm distance
            float TargetDistance = Dir.sqrMagnitude;

            // Chase Target
            if (TargetDistance < ShortestDistance)
            {
                ShortestDistance = TargetDistance;
                Human.Target = Team[i].Self;

                Human.isSearching = false;
            }
        }
    }


    // Toggle the Agent on and off
    void ToggleAgent(bool State, HumanoidAI Human)
    {
        // With no agent both toggles do nothing.
        if (Human.Agent != null)
        {
            if (State)
            {
                // Resume and Stop pause path-following without clearing the destination.
                Human.Agent.Resume();
            }

            else
            {
                Human.Agent.Stop();
            }
        }
    }

    /// <summary>
    /// Removes the health bar and the grid entry, then removes the fighter from its team list by
    /// matching its grid cell.
    /// </summary>
    public void HumanDeath(int Index, Teams Team, int Row, int Column)
    {
        HM.RemoveHealthElement(Index, Team);
        GM.RemoveElement(Row, Column, Team);

        switch (Team)
        {
            case Teams.TeamA:

                for (int i = 0; i < TeamA.Count; i++)
                {
                    if (TeamA[i].Row == Row && TeamA[i].Column == Column)
                    {
                        TeamA.RemoveAt(i);
                    }
                }

                break;

            case Teams.TeamB:

                for (int i = 0; i < TeamB.Count; i++)
                {
                    if (TeamB[i].Row == Row && TeamB[i].Column == Column)
                    {
                        TeamB.RemoveAt(i);
                    }
                }

                break;

        }

    }
}
