/*
 * Waits three seconds, then walks this object toward the object named TargetPos with a run
 * animation, and switches to dancing on reaching its trigger. The animator comes from the object
 * tagged NPC, not necessarily this one.
 */
using UnityEngine;
using System.Collections;

public class HomeNPC : MonoBehaviour 
{
    GameObject NPC;

    Animator _animator;

    Transform TargetPos;
    public float Speed = 3f;

    bool CanGo;

    void Start()
    {
        NPC = GameObject.FindGameObjectWithTag("NPC");
        TargetPos = GameObject.Find("TargetPos").transform;
        // Uses its own y so the object turns only around the vertical axis.
        transform.LookAt(new Vector3(TargetPos.position.x,transform.position.y,TargetPos.position.z));
        _animator = NPC.GetComponentInChildren<Animator>();

        StartCoroutine(RunToTarget());


    }

    IEnumerator RunToTarget()
    {
        yield return new WaitForSeconds(3);
        CanGo = true;
    }

    void Update()
    {
        if(CanGo)
        {
            transform.LookAt(new Vector3(TargetPos.position.x, transform.position.y, TargetPos.position.z));
            // Translate moves along local forward, which LookAt has just pointed at the target.
            transform.Translate(0, 0, Speed*Time.deltaTime);

         
            _animator.SetBool("IsRun", true);
        }
    }

     void OnTriggerEnter(Collider other)
    {
        // The check matches the name used in GameObject.Find in Start.
        if(other.name=="TargetPos")
        {
            CanGo = false;
            _animator.SetBool("IsDance",true);
        }
    }
}
