/*
 * Shows the game-over message on this Text from a coroutine that never ends and polls twice a
 * second. While the lander is dead or fuel is below zero, the text alternates between two strings;
 * otherwise it is cleared.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class isdead : MonoBehaviour
{
    Text message;


    // Start is called before the first frame update
    void Start()
    {
        message = GetComponent<Text>();
        StartCoroutine(BlinkMessage());
    }
    IEnumerator BlinkMessage()
    {
        // Flips on each tick, which makes the message blink.
        bool showHint = false;
        while (true)
        {
            if (GlobalVariables.isdead == true || GlobalVariables.fuel < 0)
            {
                if (showHint == true)
                {
                    message.text = "GAY OVER press space";
                    showHint = false;
                }
                else
                {
                    message.text = "GAY OVER";
                    showHint = true;
                }
            }
            else
            {
                message.text = "";
            }
            yield return new WaitForSeconds(0.5f);
        }
    }
}   
