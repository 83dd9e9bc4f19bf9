/*
 * Handles menu buttons: loading the level scene, quitting, and flipping the static postp flag,
 * whose value the check object's visibility mirrors.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    GameObject check;
    GameObject mainmenu;
    // Start is called before the first frame update
    void Start()
    {
        check = GameObject.Find("check");
        mainmenu = GameObject.Find("MENU");
        // Static fields survive scene loads, so the check object is synced to whatever value the
        // flag already holds.
        if (GlobalVariables.postp == true)
            { check.active = true; }
        else { check.active = false; }
    }

    public void PlayGame() {
        SceneManager.LoadScene("lvl1");
    }
    public void Quit () {
        Application.Quit();
    }
    public void PPturn () {
        if (GlobalVariables.postp == true) {
            GlobalVariables.postp = false;
            check.active = false;
        }
        else {
            GlobalVariables.postp = true;
            check.active = true;
        }
    }
}
