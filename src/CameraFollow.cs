/*
 * Moves this object toward a followed object on each physics step, with a dead zone on each axis,
 * and resizes the CameraParallax camera from the mouse wheel. FixedUpdate follows target if it is
 * set, otherwise the Player found in Awake. setTarget changes that choice. stopY decides whether
 * the vertical position follows the object or eases toward a fixed height.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public float xMargin = 1f;
    public float yMargin = 1f;
    public float xSmooth = 8f;
    public float ySmooth = 8f;

    public Vector2 maxXAndY;
    public Vector2 minXAndY;
    public GameObject target;
    private GameObject player;
    private GameObject cam;
    private GameObject mainCam;

    public bool zoomBool;
    public bool stopY;
    private const float DEFAULT_Y = -1.5f;
    private const float DEFAULT_CAP_MAX = 0.1f;
    private const float DEFAULT_CAP_MIN = 0.1f;

    public float cap;
    
    public float perspectiveZoomSpeed = 0.5f;
    public float orthoZoomSpeed = 0.5f;

    void Awake()
    {
        player = GameObject.Find("Player");
        mainCam = GameObject.Find("Main Camera");
        cam = GameObject.Find("CameraParallax");
        zoomBool = false;
        stopY = true;
        cap = DEFAULT_CAP_MIN;
    }

    bool CheckXMargin(GameObject cible)
    {
        return Mathf.Abs(transform.position.x - cible.transform.position.x) > xMargin;
    }

    bool CheckYMargin(GameObject cible)
    {
        return Mathf.Abs(transform.position.y - cible.transform.position.y) > yMargin;
    }
    

    void FixedUpdate()
    {
        if(target != null)
        {
            Track(target);
        }
        else
        {
            Track(player);
        }

        //PARTIE ZOOM
        if (Input.GetAxis("Mouse ScrollWheel") != 0f)
        {
            Zoom(Input.GetAxis("Mouse ScrollWheel"));
        }

    }

    public void setTarget(GameObject c)
    {
        target = c;
    }

    void Track(GameObject cible)
    {
        float targetX = transform.position.x;
        float targetY = transform.position.y;
        if (CheckXMargin(cible))
            targetX = Mathf.Lerp(transform.position.x, cible.transform.position.x, xSmooth * Time.deltaTime);

        if (CheckYMargin(cible))
        {
            if(!stopY)
            {
                targetY = Mathf.Lerp(transform.position.y, cible.transform.position.y, ySmooth * Time.deltaTime);
                print(ySmooth);
                print(Time.deltaTime);
            }
            else
            {
                // With stopY set, y eases toward DEFAULT_Y instead of toward the object, but only
                // while the object sits outside the vertical margin.
                targetY = Mathf.Lerp(transform.position.y, DEFAULT_Y, ySmooth * Time.deltaTime);
            }

        }

        if(!stopY)
        {
            // cap is added after the margin check, so it shifts y on every step while stopY is
            // false, even when targetY kept the current y.
            transform.position = new Vector3(targetX, targetY + cap, transform.position.z);
        }
        else
        {
            transform.position = new Vector3(targetX, targetY, transform.position.z);
        }

    }

    /// <summary>
    /// true shrinks orthographicSize by 0.2 while it is above 12, and false grows it while it is
    /// below 16.875. The size is checked before the step, so 12.1 becomes 11.9.
    /// </summary>
    void Zoom(bool a)
    {
        if (a)
        {
            if (cap > DEFAULT_CAP_MIN)
            {
                cap -= 0.1f;
            }
            if (cam.GetComponent<Camera>().orthographicSize > 12f)
            {
                cam.GetComponent<Camera>().orthographicSize -= 0.2f;
            }

        }
        else
        {
            if (cap < DEFAULT_CAP_MIN)
            {
                cap += 0.1f;
            }
            if (cam.GetComponent<Camera>().orthographicSize < 16.875f)
            {
                cam.GetComponent<Camera>().orthographicSize += 0.2f;
            }

        }
    }

    void Zoom(float z)
    {
        Zoom(z > 0f);
    }
}
