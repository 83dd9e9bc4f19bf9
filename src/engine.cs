/*
 * Flies the lander from the arrow keys while it is alive and has fuel, scaling thrust and turn
 * rate by a coefficient that grows as fuel burns. A collision above the speed limits sets the
 * death flag and splits the lander into four separately simulated parts. Respawn reattaches the
 * parts, resets position and fuel, and restores the obstacle layout. Escape pauses through
 * timeScale, and F loads the next scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class engine : MonoBehaviour
{
    /// <summary>
    /// Tracks whether Escape has frozen time, so the next press sets timeScale back to 1.
    /// </summary>
    bool ispause = false;
    public float thrust = 10f;
    Rigidbody2D ship;
    /// <summary>
    /// Ratio of full mass to current mass: 1 at full fuel and above 1 as fuel drops.
    /// </summary>
    float coefficient;
    Rigidbody2D lleg;
    Rigidbody2D rleg;
    Rigidbody2D body;
    Rigidbody2D cockpit;
    GameObject LLEG;
    GameObject RLEG;
    GameObject BODY;
    GameObject COCKPIT;
    GameObject Lander;
    /// <summary>
    /// Velocity sampled at the end of each Update and read by the collision handler.
    /// </summary>
    Vector2 speed;
    AudioSource boom;
    GameObject boomP;
    ParticleSystem boomPS;
    Transform obs1;
    Transform obs2;
    Transform obs3;
    Transform LPpos;

    // Start is called before the first frame update
    void Start()
    {
        LPpos = GameObject.Find("Landing pad").transform;
        obs1 = GameObject.Find("wall1").transform;
        obs2 = GameObject.Find("wall2").transform;
        obs3 = GameObject.Find("wall3").transform;

        ship = GetComponent<Rigidbody2D>();
        // Publishes this transform so that the camera, score and obstacle scripts can read the
        // lander's position every frame.
        GlobalVariables.RCS = GetComponent<Transform>();
        transform.position = new Vector2(1, 1);

        LLEG = GameObject.Find("gay game_LLEG");
        RLEG = GameObject.Find("gay game_RLEG");
        BODY = GameObject.Find("gay game_BODY");
        COCKPIT = GameObject.Find("gay game_COCKPIT");
        Lander = GameObject.Find("Lander");


        lleg = LLEG.GetComponent<Rigidbody2D>();
        rleg = RLEG.GetComponent<Rigidbody2D>();
        body = BODY.GetComponent<Rigidbody2D>();
        cockpit = COCKPIT.GetComponent<Rigidbody2D>();

        boom = GetComponent<AudioSource>();
        boomP = GameObject.Find("boom");
        boomPS = boomP.GetComponent<ParticleSystem>();

        Respawn();
    }
    
    void OnCollisionEnter2D(Collision2D collision) {
        // Crash limits are sideways speed over 2.1 in either direction, upward speed over 2.1, or
        // a fall faster than 3.3; for example, a fall at -3.0 survives and one at -3.5 crashes.
        if (speed.x > 2.1f || speed.y > 2.1f || speed.x < -2.1f || speed.y < -3.3f)
        {
            boom.Play();
            boomPS.Play();
            GlobalVariables.isdead = true;
            // Detaching the parts and switching on their own physics, while switching off the ship
            // body, makes the lander fall apart.
            LLEG.transform.parent = null;
            RLEG.transform.parent = null;
            BODY.transform.parent = null;
            COCKPIT.transform.parent = null;
            lleg.simulated = true;
            rleg.simulated = true;
            body.simulated = true;
            cockpit.simulated = true;
            ship.simulated = false;
            // Uses the velocity saved in the last Update, because the contact has already changed
            // ship.velocity by now.
            cockpit.velocity = speed;
            lleg.velocity = speed;
            rleg.velocity = speed;
            body.velocity = speed;
        }
    }

    private void Parent(GameObject parentOb, GameObject childOb)
    {
        childOb.transform.parent = parentOb.transform;
    }

    void Respawn()
    {
            // Clearing the death flag and refilling fuel lets Update accept flight input again.
            GlobalVariables.RCS.position = new Vector3(0, -5.048f, -12.4412f);
            GlobalVariables.isdead = false;
            GlobalVariables.RCS.rotation = Quaternion.identity;
            ship.angularVelocity = 0;
            ship.velocity = new Vector2(0f, 0f);
            GlobalVariables.fuel = GlobalVariables.fuelStartMass;

            Parent(Lander, LLEG);
            Parent(Lander, RLEG);
            Parent(Lander, BODY);
            Parent(Lander, COCKPIT);

            LLEG.transform.localPosition = new Vector3(-0.782f, -0.104f, 7f);
            RLEG.transform.localPosition = new Vector3(0.379f, -0.116f, 7f);
            BODY.transform.localPosition = new Vector3(-0.196f, -0.099f, 7f);
            COCKPIT.transform.localPosition = new Vector3(-0.181f, 0.591f, 7f);
            LLEG.transform.rotation = Quaternion.identity;
            RLEG.transform.rotation = Quaternion.identity;
            BODY.transform.rotation = Quaternion.identity;
            COCKPIT.transform.rotation = Quaternion.identity;

            // While attached, the parts' physics stays off, so only the ship body moves them.
            lleg.simulated = false;
            rleg.simulated = false;
            body.simulated = false;
            cockpit.simulated = false;
            ship.simulated = true;

            obs1.localPosition = new Vector3(-0.0844f, 3.72f, 338);
            obs2.localPosition = new Vector3(7.83f, 0.31f, 338);
            obs3.localPosition = new Vector3(15.3f, 6.09f, 338);
            LPpos.localPosition = new Vector3(61.266f, -2.42f, 132.96f);
    }

    // Update is called once per frame
    void Update()
    {
        // With start fuel 10 and ship mass 23, a full tank gives 33/33 = 1, and an empty one gives
        // 33/23 ≈ 1.43, so thrust and turning get stronger as fuel burns.
        coefficient = (GlobalVariables.fuelStartMass + GlobalVariables.shipMass) / (GlobalVariables.fuel + GlobalVariables.shipMass);
        if (GlobalVariables.isdead == false && GlobalVariables.fuel > 0f)
        {
            if (Input.GetKey(KeyCode.UpArrow))
            {
                // Multiplying by deltaTime times 144 keeps the force per second steady at any
                // frame rate; a frame at 144 fps gets exactly thrust times coefficient.
                ship.AddForce(transform.up * thrust * Time.deltaTime * 144f * coefficient);
                // Fuel burns at one unit per second of thrust, so a full tank of 10 lasts 10
                // seconds.
                GlobalVariables.fuel -= 1f * Time.deltaTime;
            }
            if (Input.GetKey(KeyCode.LeftArrow)) //here is rotation
            {
                GlobalVariables.RCS.Rotate(0, 0, 100f * Time.deltaTime * coefficient, Space.Self);
                // Damps any leftover spin while steering, so the manual rotation is not fought by
                // angular velocity.
                ship.angularVelocity *= 1 - Time.deltaTime;
            }
            if (Input.GetKey(KeyCode.RightArrow))
            {
                GlobalVariables.RCS.Rotate(0, 0, -100f * Time.deltaTime * coefficient, Space.Self);
                ship.angularVelocity *= 1 - Time.deltaTime;
            }
        }
        else
        {
            if (Input.GetKeyDown(KeyCode.Space))
                Respawn();
        }
        
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (ispause == false) {
                Time.timeScale = 0f;
                ispause = true;}
            else {
                Time.timeScale = 1f;
                ispause = false;}
        }
        if (Input.GetKeyDown(KeyCode.F)) {
            // Restoring timeScale keeps the next scene from starting frozen when the game was
            // paused.
            Time.timeScale = 1f;
            SceneManager.LoadScene("lvl2");
        }

        speed = ship.velocity;
    }    
}
