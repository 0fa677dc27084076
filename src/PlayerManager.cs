/*
 * Links the player's look and health components and moves the player over a NavMesh. movePlayer
 * runs a coroutine that drives the agent to a target and holds it while the game is paused. When
 * it arrives, the coroutine snaps to the target's rotation and runs the caller's callback.
 */
using DarkTonic.MasterAudio;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class PlayerManager : MonoBehaviour {

    public PlayerControlScript playerLook;
    public PlayerHealthScript playerHealth;
    public PlayerHealthScript Health { get { return playerHealth; } }


    NavMeshAgent agent;
    Transform self_t;

    // Use this for initialization
    void Start () {
        // Cached here, so movePlayer and setPosition need Start to have run.
        agent = GetComponent<NavMeshAgent>();
        self_t = gameObject.transform;
	}
	
	public void setDamage(int damage)
    {
        playerHealth.TakeDamage(damage);
    }

    public void OnDeath()
    {
        playerLook.enabled = false;
    }

    public void OnComplete()
    {

    }

    public void OnStart()
    {

    }

    public void movePlayer(Transform target, Action cb)
    {
        StartCoroutine(moveRoutine(target, cb));
    }

    public void setPosition(Transform t)
    {
        self_t.position = t.position;
        self_t.eulerAngles = t.eulerAngles;
    }

    IEnumerator moveRoutine(Transform target, Action completeCallback)
    {
        agent.enabled = true;
        agent.SetDestination(target.position);

        // Arrival means the distance, passed through Methods.Round with 2, is no greater than
        // agent.baseOffset; Stop or Resume is re-applied each frame to follow the pause flag.
        while(Methods.Round(Vector3.Distance(self_t.position, target.position), 2) > agent.baseOffset)
        {
            if(!GC.isGamePaused)
            {
                agent.Resume();
            }
            else
            {
                agent.Stop();
            }
            
            yield return null;
        }
        // The agent is off between moves, and the callback runs only after the rotation is set.
        agent.enabled = false;
        self_t.eulerAngles = target.eulerAngles;
        completeCallback();
    }
}
