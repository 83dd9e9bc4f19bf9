using UnityEngine;
using UnityEngine.UI;

public class ScoreCounter : MonoBehaviour
{
    Text score;
    // Start is called before the first frame update
    void Start()
    {
        score = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        // The score is the ship's x position, so flying backward lowers it.
        score.text = "score: " + GlobalVariables.RCS.position.x.ToString("0.0");
    }
}
