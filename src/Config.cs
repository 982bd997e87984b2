/*
 * Drives the pause menu and holds game-wide settings in static fields that any script can read
 * without a reference. controls works as a flag: it is -1 while input is blocked and 0 while input
 * is allowed. The pause methods set it together with the menu's visibility.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class Config : MonoBehaviour
{
    public static bool fenetre;
    public static int ScreenW;
    public static int ScreenH;
    public static int controls;
    public static bool lauch;
    public GameObject menuSt;
    public GameObject menuP;
    public GameObject main;
    private GameObject player;
    public AudioSource sonUI;
    public AudioClip sonPopMenu;
    public AudioClip sonClicBtn;
    
    void Awake()
    {
    }

    void Start()
    {
        fenetre = false;
        controls = -1;
        main = GameObject.Find("Main");
        player = GameObject.Find("Player");
    }

    // Update is called once per frame
    void Update()
    {
        // GetKey is true on every frame while Escape is held. The activeSelf check keeps a held
        // key from reopening a menu that is already open.
        if ((main.GetComponent<Main>().gameState != 0) && Input.GetKey("escape") == true)
        {
            if (menuP.activeSelf == true)
            {
                return;
            }
            else
            {
            
                afficherMenuPause();
            }

        }
    }

    public void afficherMenuPause()
    {
        //C'est pour pas que le joueur marche sur place" dans la pause
        player.GetComponent<Player>().ForceStop();
        menuP.SetActive(true);
        // The pop sound plays only when controls was not already -1, so opening the menu with
        // input already blocked stays silent.
        if(controls != -1)
        { 
            sonUI.PlayOneShot(sonPopMenu, 1f);
        }
        controls = -1;

    }

    public void cacherMenuPause()
    {
        menuP.SetActive(false);
        controls = 0;
    }


    public void ExitGame()
    {
            Application.Quit();
    }

    public void ResetGame()
    {
        SceneManager.LoadScene("Main");
    }

    public void enableControls()
    {
        controls = 0;
    }

    public void disableControls()
    {
        controls = -1;
    }


    public void sonClickUI()
    {
        sonUI.PlayOneShot(sonClicBtn, 1f);

    }
}
