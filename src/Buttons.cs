using UnityEngine;
using UnityEngine.UI;

public class Buttons : MonoBehaviour
{
    Text buttonText;
    
    // Start is called before the first frame update
    void Start()
    {
        buttonText = GetComponent<Text>();   
    }

    /// <summary>
    /// Turns the label red while the pointer is over it and back to white when it leaves.
    /// </summary>
    private void OnMouseEnter() {
        buttonText.color = new Color(1, 0, 0, 1);
    }
    
    private void OnMouseExit() {
        buttonText.color = new Color(1, 1, 1, 1);
    }
}
