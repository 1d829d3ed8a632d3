/*
 * Runs one animal's behaviour each frame until it dies, choosing by beastType: type 0 flees when
 * the player is within 5 units or it is hurt, type 1 attacks only after being hurt, and type 2
 * attacks anyone within 15 units or, once hurt, at any range. Otherwise it grazes through Feed, is
 * hidden beyond 100 units and destroyed beyond 200. Movement is a forward Translate at the current
 * speed, so the helpers work by setting speed and rotation; the per-type code sets chaseOn, which
 * the block at the end of Update turns into a run at speed 5.
 */
using UnityEngine;

public class BeastController : MonoBehaviour
{
    public int beastType;
    public float rotDamping;          

    private SkinnedMeshRenderer mesh; 
    private Transform playerPos;    

    /// <summary>
    /// Heading the animal wanders toward; LookAtRandom replaces it every 2 to 5 seconds.
    /// </summary>
    private Quaternion randomRotation; 

    private Animator anim;             

    private AudioSource audio;        

    private Rigidbody rb;
    public float jumpForce;

    private float speed = 5f;

    private float distance;
    private float randomRange;


    /// <summary>
    /// Set to 100 in Start; anything below 100 counts as hurt, which makes each type flee or
    /// attack.
    /// </summary>
    public float currHp;

    
    /// <summary>
    /// Index 0 plays on bites and while fleeing, index 1 on type 0 death and on the first growl
    /// toward the player, so at least two clips are needed.
    /// </summary>
    public AudioClip[] animalSFX;

 
    private bool chaseOn;
    public bool dead;
    public bool deadTrigger;

    public float Damage;


    /// <summary>
    /// Lets the growl play once per approach; LookAtRandom clears it so the next approach growls
    /// again.
    /// </summary>
    private bool growlPlayed;


    // Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        audio = GetComponent<AudioSource>();

        anim = GetComponent<Animator>();
        mesh = GetComponentInChildren<SkinnedMeshRenderer>();

        playerPos = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
        randomRotation = Quaternion.LookRotation(new Vector3(Random.Range(-200f, 200f), 0.5f, Random.Range(-200f, 200f)));

        currHp = 100f;

        // Starting above the 1.7-second threshold in Attack makes the first bite land on the first
        // frame within reach.
        attackDelay = 2f;

        // Type 1 deals 6 to 12 per hit; every other type rolls 9 to 16.
        if (beastType == 1)
        {
            Damage = Random.Range(6f, 12f);
        }
        else
        {
            Damage = Random.Range(9f, 16f);
        }


        randomRange = Random.Range(2f, 5f);


    }

    // Update is called once per frame
    void Update()
    {

        if (!dead)
        {

            RaycastHit tempHit;
            // A 2-unit forward ray that hits "Floor" is treated as a step ahead, so the animal
            // hops.
            if (Physics.Raycast(transform.position, transform.forward, out tempHit, 2))
            {


                if (tempHit.collider.CompareTag("Floor"))
                {
                    Jump();
                }


            }




            distance = Vector3.Distance(gameObject.transform.position, playerPos.position);

            if (beastType == 0)
            {

                // Once hurt below 100, type 0 keeps running every frame, since nothing in this
                // class raises health.
                if (distance < 5 || currHp < 100)
                {

                    anim.SetBool("Run", true);

                    Run();

                }
                else
                {

                    anim.SetBool("Run", false);

                    Feed();

                    // Distance despawn only happens while grazing; e.g. at 150 units the mesh is
                    // hidden but the object stays, past 200 it is destroyed.
                    if (distance > 100)
                    {
                        mesh.enabled = false;

                        if (distance > 200)
                        {

                            Destroy(gameObject);

                        }


                    }
                    else
                    {

                        mesh.enabled = true;
                    }


                }

                // Checked after this frame's movement; setting dead ends all logic in later
                // frames.
                if (currHp <= 0f)
                {

                    audio.PlayOneShot(animalSFX[1]);

                    anim.SetTrigger("Dead");

                    dead = true;
                    deadTrigger = true;

                    chaseOn = false;




                }


            }


            if (beastType == 1)
            {

                // Unhurt type 1 animals ignore the player and only graze.
                if (currHp < 100)
                {
                    // If the player is already dead, the animal stops chasing and goes back to
                    // grazing.
                    if (PlayerController.Inst.currHp > 0f)
                    {
                        LookAtPlayer();

                        chaseOn = true;

                        // Inside 3 units chaseOn is cleared so the end block does not move the
                        // animal, and Attack handles the bite timing.
                        if (distance < 3f)
                        {

                            chaseOn = false;

                            anim.SetBool("Run", false);

                            Attack();

                        }
                    }
                    else
                    {
                        chaseOn = false;
                        anim.SetBool("Run", false);
                        Feed();
                    }


                    if (currHp <= 0f)
                    {

                        anim.SetTrigger("Dead");

                        dead = true;
                        deadTrigger = true;

                        chaseOn = false;

                    }
                }
                else
                {

                    Feed();

                    if (distance > 100)
                    {
                        mesh.enabled = false;

                        if (distance > 200)
                        {

                            Destroy(gameObject);

                        }


                    }
                    else
                    {

                        mesh.enabled = true;
                    }

                }


            }


            if (beastType == 2)
            {




                // Type 2 turns on the player within 15 units even at full health.
                if (distance < 15)
                {
                    if (PlayerController.Inst.currHp > 0f)
                    {
                        LookAtPlayer();

                        chaseOn = true;

                        if (distance < 3f)
                        {

                            chaseOn = false;

                            anim.SetBool("Run", false);

                            Attack();

                        }
                    }
                    else
                    {

                        chaseOn = false;
                        anim.SetBool("Run", false);
                        Feed();

                    }


                }
                else
                {

                    Feed();

                    if (distance > 100)
                    {
                        mesh.enabled = false;

                        if (distance > 200)
                        {

                            Destroy(gameObject);

                        }


                    }
                    else
                    {

                        mesh.enabled = true;
                    }
                }

                // Hurt type 2 animals chase at any range; within 15 units the block above already did.
                if (currHp < 100)
                {
                    // Within 15 units neither branch runs, leaving the decision from the block
                    // above in force.
                    if (distance >= 15 && PlayerController.Inst.currHp > 0f)
                    {
                        LookAtPlayer();

                        chaseOn = true;

                        if (distance < 3f)
                        {

                            chaseOn = false;

                            anim.SetBool("Run", false);

                            Attack();

                        }
                    }
                    else if (distance >= 15)
                    {

                        chaseOn = false;
                        anim.SetBool("Run", false);
                        Feed();

                    }

                    if (currHp <= 0f)
                    {

                        anim.SetTrigger("Dead");

                        dead = true;
                        deadTrigger = true;


                        chaseOn = false;

                    }
                }


            }

            // A chasing animal moves at speed 5 with the Run animation; otherwise speed drops to
            // 2.
            if (chaseOn)
            {
                speed = 5f;

                Chase();

                anim.SetBool("Run", true);



            }
            else
            {
                speed = 2f;
            }


        }

    }

    /// <summary>
    /// Turns gradually toward the player by Slerp and plays animalSFX[1] once per approach.
    /// </summary>
    private void LookAtPlayer()
    {
        if (!dead)
        {
            Quaternion rotation = Quaternion.LookRotation(playerPos.position - transform.position);

            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * rotDamping);

            if (!growlPlayed)
            {

                audio.PlayOneShot(animalSFX[1]);

                growlPlayed = true;


            }
        }
    }

    /// <summary>
    /// Turns gradually toward randomRotation; after randomRange seconds, counted in
    /// randomVectorTime, it picks a new random heading and a new 2 to 5 second interval.
    /// </summary>
    private void LookAtRandom()
    {

        growlPlayed = false;

        transform.rotation = Quaternion.Slerp(transform.rotation, randomRotation, Time.deltaTime * rotDamping);

        randomVectorTime += Time.deltaTime;


        if (randomVectorTime >= randomRange)
        {

            // Random horizontal direction; the 0.5 y component adds only a slight upward tilt.
            randomRotation = Quaternion.LookRotation(new Vector3(Random.Range(-200f, 200f), 0.5f, Random.Range(-200f, 200f)));

            randomVectorTime = 0f;

            randomRange = Random.Range(2f, 5f);

        }
    }

    private float randomVectorTime;  

    private float feedPosTime;    


    /// <summary>
    /// Grazing cycle: until feedPosTime passes randomRange the animal stands, then it walks toward
    /// a random heading at speed 2 until 7 seconds and the timer resets; e.g. with randomRange 3 it
    /// idles 3 s and walks 4 s. LookAtRandom shares randomRange and may reroll it mid-walk.
    /// </summary>
    void Feed()
    {


        speed = 2f;


        feedPosTime += Time.deltaTime;

        if (feedPosTime > randomRange)
        {

            anim.SetBool("Walk", true);

            LookAtRandom();

            Chase();

            

            if (feedPosTime > 7f)
            {

                anim.SetBool("Walk", false);

                feedPosTime = 0;

                randomRange = Random.Range(2f, 5f);
            }

        }
    }

    /// <summary>
    /// Pushes up by jumpForce and forward by 20; skipped while Time.timeScale is 0 so no force is
    /// added while time is stopped.
    /// </summary>
    void Jump()
    {

        if (Time.timeScale > 0f)
        {
            rb.AddForce(Vector3.up * jumpForce + transform.forward * 20f);
        }

    }



    /// <summary>
    /// Flee step: moves forward at speed 4 and, each time randomRange seconds pass, plays
    /// animalSFX[0] and nudges the heading one Slerp step toward a random direction.
    /// </summary>
    void Run()
    {


        speed = 4f;


        Chase();

        feedPosTime += Time.deltaTime;

        if (feedPosTime > randomRange)
        {

            audio.PlayOneShot(animalSFX[0]);

            LookAtRandom();



            feedPosTime = 0;

            randomRange = Random.Range(2f, 5f);

        }


    }

    /// <summary>
    /// Moves along the animal's own forward axis, so rotation sets direction and speed sets units
    /// per second.
    /// </summary>
    void Chase()
    {

        transform.Translate(Vector3.forward * Time.deltaTime * speed);

    }


    private float attackDelay;

    /// <summary>
    /// Called each frame within 3 units. Each time 1.7 seconds accumulate it fires the Attack
    /// trigger, takes Damage minus Armor/100 from player health (e.g. 10 damage against 50 armor
    /// removes 9.5) and plays a bite sound.
    /// </summary>
    void Attack()
    {
        anim.ResetTrigger("Attack");

        speed = 0f;

        attackDelay += Time.deltaTime;

        if (attackDelay > 1.7f)
        {

            anim.SetTrigger("Attack");

            PlayerController.Inst.currHp -= (Damage - PlayerController.Inst.Armor / 100);

            audio.PlayOneShot(animalSFX[0]);

            attackDelay = 0;


            // Integer Random.Range excludes its upper bound, so only a roll of 2 passes: one hit
            // in three plays a hand clip, index 3 or 4.
            if (Random.Range(0, 3) > 1)
            {

                PlayerController.Inst.playerHands.PlayOneShot(PlayerController.Inst.hands[Random.Range(3, 5)]);

            }

        }
    }
}
