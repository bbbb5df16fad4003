using System.Collections;
using UnityEngine;

/// <summary>
/// Bullet that hit-scans or flies forward, spawns impact effects on hit and deals damage.
/// </summary>
public class XM_Bullet : MonoBehaviour
{
    //The type of hit scanning we are using
    //Either use Raycasting or Lincasting, depending on your needs, or let the bullet fly
    public enum HitScanType
    {
        Raycast,
        Lincast,
        BulletFly
    }

    protected static vp_DamageHandler myTargetDamageHander = null;

    public vp_ImpactEvent ImpactEvent;
    private bool isHit_b = false;
    public HitScanType myHitScanType;
    protected Transform myTransform;
    protected Renderer myRenderer;
    protected Ray myRay;
    protected RaycastHit myHit;
    public float Range = 100f;
    public float damage = 1;
    public float maxLifeTime = 3f;
    protected bool canFire_b;
    public float speed = 200;
    protected int LayerMask = vp_Layer.Mask.IgnoreWalkThru;

    protected virtual void Awake()
    {
        myTransform = transform;
        myRenderer = GetComponent<Renderer>();
    }

    protected virtual void OnEnable()
    {

    }

    /// <summary>
    /// Hit-scan types resolve once at the end of this frame. BulletFly moves straight away, starts
    /// its lifetime timer, then sets canFire_b so Update keeps moving it.
    /// </summary>
    protected virtual void FireNow()
    {
        if (myHitScanType != HitScanType.BulletFly)
            StartCoroutine(TryHitOnEndOfFrame());
        else {
            Move();
            StartCoroutine(SetTimeToDestroy());
            canFire_b = true;
        }
    }

    /// <summary>
    /// A flying bullet is removed after maxLifeTime even if it never hits. At the defaults, 3 s at
    /// speed 200 covers up to 600 units.
    /// </summary>
    private IEnumerator SetTimeToDestroy()
    {
        yield return new WaitForSeconds(maxLifeTime);
        XM_Utility.Destroy(gameObject);
    }

    protected IEnumerator TryHitOnEndOfFrame()
    {
        // Waiting until the end of the frame means the cast uses the transform as it stands once
        // the frame's updates have run.
        yield return new WaitForEndOfFrame();
        //If we didn't hit anything, destroy the Bullet
        if (!TryHit())
            StartCoroutine(DestroyOnNextFrame());
    }

    protected IEnumerator DestroyOnNextFrame()
    {
        // Destruction is deferred one frame, so the object still exists for the rest of the
        // current frame.
        yield return null;
        XM_Utility.Destroy(gameObject);
    }


    /// <summary>
    /// Returns false only when the chosen cast misses, and in that case DoHit never runs.
    /// </summary>
    protected virtual bool TryHit()
    {
        //Define our ray using our forward position
        myRay = new Ray(myTransform.position, myTransform.forward);

        //HitScan
        switch (myHitScanType)
        {
            case HitScanType.Raycast:
                if (!Physics.Raycast(myRay, out myHit, Range, LayerMask))
                    return false;
                break;
            // The line ends Range units ahead, the same reach as the Raycast. With Range 100 it
            // ends 100 units along forward.
            case HitScanType.Lincast:
                if (!Physics.Linecast(myTransform.position, myTransform.position + myTransform.forward * Range,
                    out myHit, LayerMask))
                    return false;
                break;
        }

        //If we hit anything, do our Bullet hits and return true
        DoHit();
        return true;
    }

    /// <summary>
    /// Order matters: TrySpawnFX moves the bullet to the hit point before damage is sent, then
    /// removal waits a frame.
    /// </summary>
    protected virtual void DoHit()
    {
        //Defines what our Bullet does when it hits something
        TrySpawnFX();
        TryDamage();
        StartCoroutine(DestroyOnNextFrame());
    }

    //Attempt to spawn bullet impact fx
    protected virtual void TrySpawnFX()
    {
        // move the bullet to its end position
        myTransform.position = myHit.point;

        // set the rotation of the bullet so it points away from normal
        myTransform.rotation = Quaternion.LookRotation(myHit.normal);

        // spawn the impact effect as an independent prefab
        vp_SurfaceManager.SpawnEffect(myHit, ImpactEvent,null);
    }


    //Attempt to damage the object we've hit
    protected virtual void TryDamage()
    {
        // Colliders tagged Head get HeadShot with damage set to 1000. All others get Damage with
        // the current field value. DontRequireReceiver lets colliders without a handler ignore the
        // hit silently.
        if (myHit.collider.tag == "Head")
        {
            damage = 1000;
            myHit.collider.SendMessage("HeadShot", damage, SendMessageOptions.DontRequireReceiver);
            Debug.Log("XM_Bullet Head Damage");
        }
        else
        {
            myHit.collider.SendMessage("Damage", damage, SendMessageOptions.DontRequireReceiver);
            Debug.Log("XM_Bullet  Damage");
        }
    }





    protected virtual void Update()
    {
        if (myHitScanType == HitScanType.BulletFly)
        {
            if (canFire_b)
            {
                Move();
            }
        }


    }


    //Shoot a ray from the bullet position to the forward direction, and then continue moving forward
    protected virtual void Move()
    {
        // The ray is as long as this frame's travel, so nothing between the old and new position
        // is skipped. At speed 200 and 0.02 s it checks 4 units ahead.
        if (Physics.Raycast(myTransform.position, myTransform.forward, out myHit, speed * Time.deltaTime, LayerMask))
        {
            myTransform.position = myHit.point;
            canFire_b = false;
            DoHit();
        }
        else
        {
            transform.Translate(Vector3.forward*Time.deltaTime*speed);
        }
    }
}
