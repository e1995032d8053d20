/*
 * Runs a slingshot launcher driven by the integer state field: at 0 it waits for a press, at 1 it
 * follows the drag and draws the bands and an optional aim preview, at 2 it records the flying
 * character's path while spawning smoke puffs, and at 4 it replays that path backwards before
 * reloading. Update handles input and motion, while OnGUI slides the aim and camera-arrow buttons
 * on and off screen and pans the camera. LoadCharacter is the shared reset that returns everything
 * to state 0. Colors for the preview come from the "bird" PlayerPrefs index.
 */
using UnityEngine;
using System.Collections;


public class slingshot : MonoBehaviour
{

    public Transform leftOrigin;
    public Transform rightOrigin;
    public LineRenderer leftRenderer;
    public LineRenderer rightRenderer;
    public LineRenderer trajectoryRenderer;
    public Transform waitPos;
    /// <summary>
    /// Update acts on 0, 1, 2 and 4; while it stays at the starting -1 nothing moves until
    /// LoadCharacter sets it to 0.
    /// </summary>
    public int state = -1;
    /// <summary>
    /// Midpoint between the two band anchors, refreshed by SetMid; throws and previews aim from the
    /// character toward this point.
    /// </summary>
    public Vector3 mid;
    public Transform character;
    public bird bird;
    public Transform smoke;
    public bool smokeFlag = true;
    /// <summary>
    /// Seconds between smoke puffs during flight.
    /// </summary>
    float smokeRate = 0.05f;


    public float throwSpeed = 18;
    /// <summary>
    /// Keeps the character at the same offset from the touch point it had when grabbed, so it does
    /// not jump to the finger.
    /// </summary>
    Vector3 grabOffset = Vector3.zero;


    const int length = 500;
    /// <summary>
    /// Flight path buffer, one entry per frame while flying; recording stops once 500 frames are
    /// stored.
    /// </summary>
    Vector3[] positions = new Vector3[length];
    int index;



    /// <summary>
    /// True after an aim is spent for this shot; cleared on throw.
    /// </summary>
    bool aimNeeded = false;
    /// <summary>
    /// Camera pan speed in world units per second; the return pan runs at twice this.
    /// </summary>
    float viewSpeed = 7;
    /// <summary>
    /// How far right of the character the camera may pan.
    /// </summary>
    float viewScale = 7;

    /// <summary>
    /// Set while the camera arrow is held and until the camera has panned back; blocks grabbing the
    /// character.
    /// </summary>
    public bool arrowPressed;


    float offsetX;
    float screenWidthX;


    /// <summary>
    /// Camera x saved by LoadCharacter; the return pan stops here.
    /// </summary>
    float initialCamPos;


    private Color purpleColor = new Color(0.1922f, 0.6040f, 0.9921f, 1);
    private Color cockColor = new Color(0.1216f, 0.4431f, 0.2706f, 1);
    private Color polyColor = new Color(0.9333f, 0.0667f, 0.0667f, 1);
    private Color pinkyColor = new Color(0.8902f, 0.6353f, 0.1020f, 1);
    private Color yellowColor = new Color(1, 0, 0.5922f, 1);
    private Color crowColor = new Color(0.1216f, 0.2314f, 0.1412f, 1);

    public Texture aimButton;
    public Rect aimButtonPos;
    /// <summary>
    /// Resting x for the aim button; with a 1000-pixel-wide screen it is 1000 - 166 = 834.
    /// </summary>
    float aimX;

    public Texture arrowButton;
    public Rect arrowButtonPos;
    float arrowX;


    public GUISkin skin;

    public AudioClip throwSound;


    // Use this for initialization
    void Start()
    {
        leftRenderer.sortingLayerName = "foreground";
        rightRenderer.sortingLayerName = "foreground";
        trajectoryRenderer.sortingLayerName = "foreground";
        trajectoryRenderer.sortingOrder = 2;

        // Indexes outside 0 to 5 leave the renderer's existing colors.
        if (PlayerPrefs.GetInt("bird") == 0)
            trajectoryRenderer.SetColors(purpleColor, purpleColor);
        else if (PlayerPrefs.GetInt("bird") == 1)
            trajectoryRenderer.SetColors(cockColor, cockColor);
        else if (PlayerPrefs.GetInt("bird") == 2)
            trajectoryRenderer.SetColors(polyColor, polyColor);
        else if (PlayerPrefs.GetInt("bird") == 3)
            trajectoryRenderer.SetColors(pinkyColor, pinkyColor);
        else if (PlayerPrefs.GetInt("bird") == 4)
            trajectoryRenderer.SetColors(yellowColor, yellowColor);
        else if (PlayerPrefs.GetInt("bird") == 5)
            trajectoryRenderer.SetColors(crowColor, crowColor);


        screenWidthX = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x;
        offsetX = -screenWidthX / 2.5f;


        // Both buttons start at x = Screen.width, just off the right edge, and OnGUI slides them
        // in.
        aimButtonPos = new Rect(Screen.width, Screen.height / 3 - Screen.width / 20, Screen.width / 5, Screen.width / 10);
        aimX = Screen.width - Screen.width / 6;
        arrowButtonPos = new Rect(Screen.width, Screen.height - Screen.width / 5,
        Screen.width / 5, Screen.width / 5);
        arrowX = Screen.width - Screen.width / 5;
    }

    // Update is called once per frame
    void Update()
    {


        if (state == 0)
        {
            index = 0;
            if (Input.GetMouseButtonDown(0))
            {
                // Grabbing is allowed only while the pause object sits at x of -100, the camera
                // arrow is not active and the game is not over.
                if (GameObject.Find("pause").transform.position.x == -100 && !arrowPressed && !bird.gameOver) {

                    // Screen y counts up from the bottom here, so this accepts presses left of the
                    // arrow button's x, above height/1.4, or between width/5 and height/1.6 in
                    // height.
                    if (Input.mousePosition.x < arrowButtonPos.x || Input.mousePosition.y > Screen.height / 1.4f ||
                    (Input.mousePosition.y < Screen.height / 1.6f && Input.mousePosition.y > Screen.width / 5))
                    {
                        Vector3 vec = Camera.main.ScreenToWorldPoint(Input.mousePosition);
						vec.z = 0;
						grabOffset = vec - character.transform.position; //Used to make character be firstly touched at its center

						// The origin object is placed at the touch point for the pull, and both
						// release branches later move it to x of -100.
						GameObject.Find("origin").transform.position = vec;

						state = 1;
						bird.Active();   //reset the state of the bird
					}
                }

            }


            if (aimNeeded) {
                SetMid();
                float distance = Vector3.Distance(mid, character.transform.position);
                DrawTrajectory(distance);
            }
        }


        // While held, the character follows the pointer but stays within upperLimit of mid.
        if (state == 1)
        {
            if (Input.GetMouseButton(0))
            {
                Vector3 vec = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                vec.z = 0;
                SetMid();

                float upperLimit = 1f;



                if (Vector3.Distance(vec - grabOffset, mid) > upperLimit)
                {
                    // Example: dragged 3 units from mid, the character is placed on the same line
                    // exactly 1 unit from mid.
                    Vector3 offset = (vec - grabOffset - mid).normalized * upperLimit + mid;
                    character.transform.position = offset;
                }
                else
                {
                    character.transform.position = vec - grabOffset;
                    DrawStrings();
                }

                DrawStrings();

                if (aimNeeded) {
                    // The preview is shown only when pulled left of mid, the same test that
                    // decides whether release throws.
                    if (mid.x > character.transform.position.x)
                    {
                        float distance = Vector3.Distance(mid, character.transform.position);
                        DrawTrajectory(distance);
                    }
                    else {
                        SetTrajectoryStatus(false);
                    }
                }
            }
            else
            {
                // Release to the left of mid launches; release at or right of mid puts the
                // character back at waitPos instead.
                if (mid.x > character.transform.position.x)
                {
                    SetStringsStatus(false);
                    SetTrajectoryStatus(false);

                    float distance = Vector3.Distance(mid, character.transform.position);
                    Throw(distance);

                    GetComponent<AudioSource>().clip = throwSound;
                    GetComponent<AudioSource>().Play();


                    GameObject.Find("origin").transform.position = new Vector3(-100, GameObject.Find("origin").transform.position.y, GameObject.Find("origin").transform.position.z);  //Moves the origin of the drawed force to the left


                    aimNeeded = false;


                }
                else
                {
                    LoadCharacter();
                    SetTrajectoryStatus(false);

                    GameObject.Find("origin").transform.position = new Vector3(-100, GameObject.Find("origin").transform.position.y, GameObject.Find("origin").transform.position.z);
                }

            }

        }

        // Starts one smoke coroutine at a time; it sets smokeFlag back after smokeRate, so a puff
        // appears about every 0.05 s of flight.
        if (state == 2 && smokeFlag == true) {
            StartCoroutine(CreateSmoke(smokeRate));
            smokeFlag = false;
        }



        // Index was zeroed in state 0, so each shot records from the start of the buffer.
        if (state == 2 && index < length)
        {
            positions[index] = character.transform.position;
            index++;
            print("Index: " + index);
        }





        // Replays the recorded path backwards one frame per Update, with the collider off, then
        // reloads when the first position is reached.
        if (state == 4 && index > 0)
        {
            character.transform.position = positions[index - 1];
            index--;

            character.GetComponent<BoxCollider2D>().enabled = false;

            if (index == 0)
            {
                LoadCharacter();
            }
        }







    }

    public void SetStringsStatus(bool status)
    {
        leftRenderer.enabled = status;
        rightRenderer.enabled = status;
    }

    public void SetTrajectoryStatus(bool status)
    {
        trajectoryRenderer.enabled = status;
    }

    public void DrawStrings()
    {
        leftRenderer.SetPosition(0, leftOrigin.transform.position);
        leftRenderer.SetPosition(1, character.transform.position);
        rightRenderer.SetPosition(0, rightOrigin.transform.position);
        rightRenderer.SetPosition(1, character.transform.position);
    }
    /// <summary>
    /// Previews the path with 50 points spaced one fixed physics step apart, starting at the
    /// character and using the same launch velocity as Throw.
    /// </summary>
    public void DrawTrajectory(float distance)
    {
        SetTrajectoryStatus(true);
        Vector3 vector = mid - character.transform.position; //vector connecting mid point to character

        int vertexCount = 50;
        Vector2[] vertexArr = new Vector2[vertexCount];

        vertexArr[0] = character.transform.position;
        Vector2 velocity = new Vector2(vector.x, vector.y) * throwSpeed * distance;


        for (int i = 1; i < vertexCount; i++)
        {

            float time = i * Time.fixedDeltaTime;

            // Position = start + v·t + 1.5·g·t²; with a 0.02 s step the last point lies 0.98 s
            // ahead.
            vertexArr[i] = vertexArr[0] + velocity * time + 1.5f * Physics2D.gravity * Mathf.Pow(time, 2);
        }



        trajectoryRenderer.SetVertexCount(vertexCount);
        for (int i = 0; i < vertexCount; i++)
            trajectoryRenderer.SetPosition(i, vertexArr[i]);





    }

    public void SetMid()
    {

        mid = new Vector3((leftOrigin.position.x + rightOrigin.position.x) / 2, (leftOrigin.position.y + rightOrigin.position.y) / 2, 0);

    }

    /// <summary>
    /// Resets for the next shot: back to state 0 at waitPos, collider on, kinematic body, bands
    /// visible and redrawn, smoke re-armed, and the current camera x stored as the pan return
    /// point.
    /// </summary>
    public void LoadCharacter()
    {
        state = 0;
        character.transform.position = waitPos.transform.position;
        character.GetComponent<Renderer>().sortingLayerName = "foreground";
        character.GetComponent<Renderer>().sortingOrder = 2;

        character.GetComponent<BoxCollider2D>().enabled = true;
        bird.overFlag = false;

        SetStringsStatus(true);
        character.GetComponent<Rigidbody2D>().isKinematic = true;

        DrawStrings();

        bird.Idle();


        smokeFlag = true;

        initialCamPos = Camera.main.transform.position.x;





    }
    /// <summary>
    /// Velocity is (mid - character) scaled by throwSpeed and by the distance again, so speed grows
    /// with the square of the pull: a 1-unit pull gives 18, a 0.5-unit pull gives 4.5.
    /// </summary>
    public void Throw(float distance)
    {
        state = 2;
        Vector3 vector = mid - character.transform.position; //vector connecting mid point to character
        character.GetComponent<Rigidbody2D>().velocity = new Vector2(vector.x, vector.y) * throwSpeed * distance;
        character.GetComponent<Rigidbody2D>().isKinematic = false;

    }
    public int GetState()
    {
        return state;
    }

    void OnGUI()
    {

        GUI.skin = skin;



        // The aim button shows only while aims remain, none is active this shot, and the character
        // is waiting.
        if (PlayerPrefs.GetInt("aims") > 0 && !aimNeeded && state == 0) {
            if (GameObject.Find("pause").transform.position.x == -100 && !bird.gameOver)
            {

                if (GUI.Button(aimButtonPos, aimButton))
                {

                    aimNeeded = true;
                    bird.PlayAimSound();

                    // Spends one stored aim per press; the count is shown on the button's label.
                    if (PlayerPrefs.GetInt("aims") > 0)
                        PlayerPrefs.SetInt("aims", PlayerPrefs.GetInt("aims") - 1);
                }
                // Slides left by a fifth of the screen width per second until it reaches aimX.
                aimButtonPos.x = aimButtonPos.x - Screen.width * Time.deltaTime / 5;


                if(aimButtonPos.x <= aimX)
                    aimButtonPos.x = aimX;



                skin.label.fontSize = Screen.width / 28;
                skin.label.normal.textColor = new Color(1, 1, 1, 1);
                GUI.Label(new Rect(aimButtonPos.x + aimButtonPos.width / 10, aimButtonPos.y, aimButtonPos.width, aimButtonPos.height), "" + PlayerPrefs.GetInt("aims"));
            
            }

        }

        // Once aiming or past state 0, the button slides back off screen; its press does nothing.
        if (aimNeeded || state > 0) {
            if (GUI.Button(aimButtonPos, aimButton))
            {
            }
            aimButtonPos.x = aimButtonPos.x + Screen.width * Time.deltaTime / 5;

            if (aimButtonPos.x >= Screen.width)
                aimButtonPos.x = Screen.width;
        } //if pressed, disable



        if (state == 0)
        {
            if (GameObject.Find("pause").transform.position.x == -100)
            {


                // RepeatButton is true each frame while held, panning right until character x +
                // viewScale.
                if (GUI.RepeatButton(arrowButtonPos, arrowButton))
                {

                    print("Next");

                    arrowPressed = true;

                    float x;
                    x = Camera.main.transform.position.x + Time.deltaTime * viewSpeed;
                    Camera.main.transform.position = new Vector3(x, Camera.main.transform.position.y, Camera.main.transform.position.z);
                    if (Camera.main.transform.position.x >= character.transform.position.x + viewScale)
                    {

                        Camera.main.transform.position = new Vector3(character.transform.position.x + viewScale, Camera.main.transform.position.y, Camera.main.transform.position.z);
                    }
                }
                else if (Event.current.type == EventType.Repaint)
                {
                    if (arrowPressed)
                    {
                        print("Back");

                        float x;
                        x = Camera.main.transform.position.x - Time.deltaTime * viewSpeed * 2;
                        Camera.main.transform.position = new Vector3(x, Camera.main.transform.position.y, Camera.main.transform.position.z);
                        if (Camera.main.transform.position.x <= initialCamPos)
                        {
                            Camera.main.transform.position = new Vector3(initialCamPos, Camera.main.transform.position.y, Camera.main.transform.position.z);
                            arrowPressed = false;

                            // After the camera is back, the tip object is moved to x of 0 when
                            // bird.show is set.
                            if (bird.show == true)
                            {
                                GameObject.Find("tip").transform.position = new Vector3(0, GameObject.Find("tip").transform.position.y, GameObject.Find("tip").transform.position.z);
                            }
                        }

                    }
                }

                arrowButtonPos.x = arrowButtonPos.x - Screen.width * Time.deltaTime / 5;

                if (arrowButtonPos.x <= arrowX)
                    arrowButtonPos.x = arrowX;




            }
        }

        // Outside state 0 the arrow slides back off screen and its press does nothing.
        if (state > 0)
        {
            if (GUI.Button(arrowButtonPos, arrowButton))
            {
            } //if pressed, disable
            arrowButtonPos.x = arrowButtonPos.x + Screen.width * Time.deltaTime / 5;

            if (arrowButtonPos.x >= Screen.width)
                arrowButtonPos.x = Screen.width;
        }


    }






    /// <summary>
    /// Spawns one smoke at the character, then after the delay re-arms smokeFlag so Update can
    /// start the next puff.
    /// </summary>
    public IEnumerator CreateSmoke (float delay){

        Instantiate(smoke, character.transform.position, Quaternion.identity);
        yield return new WaitForSeconds(delay);
        smokeFlag = true;
    }




}
