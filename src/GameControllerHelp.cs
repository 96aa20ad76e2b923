/*
 * Handles drag-to-launch aiming for the player's Rigidbody2D. A press on this object while the
 * game runs arms a shot if the body is nearly still. Each Update while held turns and stretches
 * the arrow toward the cursor. Release clears isTouch, so the next Update calls Move, which hides
 * the help and the arrow and pushes the body along the aim. While the static checkDie is true,
 * Update ignores all of this.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameControllerHelp : MonoBehaviour
{
    public GameObject player;

    public GameObject objArrow;
    GameObject bodyArrow;
    GameObject headArrow;

    Vector3 direction;

    public float speed = 1000;

    Vector3 posClick;//v? trí lúc b?t d?ng

    Rigidbody2D rg;
    public GameObject _Help;
    public bool isTouch;
    public bool isMove;
    float distance;
    float fDistance;

    float fScale = 1;

    float fScaleMax;
    int count;
    /// <summary>
    /// Static, so it is shared by all instances. Start clears it on every scene load.
    /// </summary>
    public static bool checkDie;

    void Start()
    {
        GameControllerHelp.checkDie = false;
        bodyArrow = objArrow.transform.GetChild(0).gameObject;
        headArrow = objArrow.transform.GetChild(1).gameObject;
        isMove = false;
        fScaleMax = 2f;
        objArrow.transform.localScale = new Vector3(fScale, 1, 1);
        rg = player.transform.GetComponent<Rigidbody2D>();
        
    }

    // Update is called once per frame
    void Update()
    {

        if (!checkDie)
        {

            if (isTouch)
            {

                Vector3 posNow = (Camera.main.ScreenToWorldPoint(Input.mousePosition));

                rotateArrow(posNow);
                Debug.Log("Touch");
                // Starts the help animation on the first held frame only. count is never reset, so
                // later presses leave the speed alone.
                if (count == 0)
                {
                    _Help.GetComponent<Animator>().SetFloat("speed", 1f);
                }
                count++;
            }
            // Fires once, on the frame after release. isMove is set only when the press began with
            // the body nearly still.
            if (!isTouch && isMove)
            {
                Move();
                isMove = false;
            }
            objArrow.transform.position = new Vector3(player.transform.position.x, player.transform.position.y, player.transform.position.z);
        }
    }

    private void rotateArrow(Vector3 dir)
    {
        objArrow.SetActive(true);
        Vector2 pos = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // A zero-length ray only finds the collider under the cursor. The arrow turns and
        // stretches only over the collider named GameControl, and hides over empty space.
        RaycastHit2D hit = Physics2D.Raycast(pos, Vector2.zero);
        if (hit.collider == null)
        {
            objArrow.SetActive(false);
        }
        else if (hit.collider.name == "GameControl")
        {
            float r = GetAngle(dir, objArrow.transform.position);

            bodyArrow.transform.localRotation = Quaternion.Euler(0, 0, r);
            headArrow.transform.localRotation = Quaternion.Euler(0, 0, r);
            getDistance(dir);
        }

        // Updated even while the arrow is hidden, so a release still launches toward the last
        // cursor point. z is zeroed to keep the push in 2D.
        direction = dir - player.transform.position;
        direction.z = 0;
    }

    private void getDistance(Vector3 posNow)
    {

        distance = Vector3.Distance(posClick, posNow);// t?o ra kho?ng cách gi?a ch?m dd?u và ch?m sau

        // With fScale 1, a 3-unit drag gives scale 3, which the next check caps at fScaleMax 2.
        bodyArrow.transform.localScale = new Vector3(fScale * distance, 1, 1); //T?o ra t? l? thu phóng

        if (bodyArrow.transform.localScale.x > fScaleMax)
        {
            bodyArrow.transform.localScale = new Vector3(fScaleMax, 1, 1);
        }
        // The body's second child marks its stretched end, so the head follows the tip.
        Vector3 posHead = bodyArrow.transform.GetChild(1).position;

        headArrow.transform.position = new Vector3(posHead.x, posHead.y, posHead.z);
    }

    private void Move()
    {     
        _Help.SetActive(false);
        objArrow.SetActive(false);
        float s = speed * objArrow.transform.localScale.x;
        // Uses the uncapped drag distance, not the arrow scale. With speed 1000 and a 1.5-unit
        // drag, the force magnitude is 1500.
        rg.AddForce(direction.normalized * speed * distance);
    }

    void OnMouseDown() //h?m này ch? hóat d?ng khi carA va ch?m vào mouse này.
    {
        Debug.Log("velocity" + rg.velocity.magnitude);
        if (!UtilsUI.gamerun)
        {
            return;
        }
        objArrow.transform.localScale = new Vector3(fScale, 1, 1);
        // Only speeds of 1 or less arm a shot. posClick is still recorded on every press while the
        // game runs.
        if (rg.velocity.magnitude <= 1f)
        {
            
            isTouch = true;
            isMove = true;
            objArrow.SetActive(true);
        }
        posClick = (Camera.main.ScreenToWorldPoint(Input.mousePosition));

    }

    private void OnMouseUp()
    {
        isTouch = false;

    }

    public static float GetAngle(Vector3 v1, Vector3 v2)
    {
        // Equal points would give 0/0, so they return 0.
        if (v1 == v2)
            return 0;

        // Gives degrees from v2 to v1: the arctangent of the slope, plus 180 when v1 lies left.
        // For example, (-1, 1) gives -45 + 180 = 135.
        return (Mathf.Atan((v1.y - v2.y) / (v1.x - v2.x)) + (v1.x - v2.x < 0 ? Mathf.PI : 0)) * 180 / Mathf.PI;
        
    }



    public void onClickContinues()
    {
        // Advances the level index before reloading the scene "main".
        GV.idLevel++;
        Application.LoadLevel("main");
    }

    public void onClickReplay()
    {
        Application.LoadLevel("main");
    }
}
