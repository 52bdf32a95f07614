/*
 * When enabled, compares the saved score with the tenth high score. Beating it shows the record
 * panel; otherwise the scene fades back to the main menu after a delay. Start starts the defeat
 * animation, and OnDisable deletes the saved score.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class GameOverManager : MonoBehaviour
{
    private Animator _animator;
    private int playerScore;
    public GameObject recordPanel;
    public InputField nameInputField;

    void Start()
    {
        _animator = GetComponent<Animator>();
        _animator.SetBool("IsDefeat", true);
    }
    private void OnEnable()
    {
        playerScore = PlayerPrefs.GetInt("score");
        ScoreboardManager scoreboardManager = GameObject.FindWithTag("Scoreboard Manager").GetComponent<ScoreboardManager>();
        // ElementAt(9) is the tenth entry, so the high-score list needs at least ten items. A tie
        // does not count, because the comparison is strict.
        if(playerScore > scoreboardManager.GetHighScores().ElementAt(9).score)
        {
            recordPanel.SetActive(true);
        }
        else
        {
            Utilities.Invoke(this, delegate ()
            {
                Initiate.Fade("Scenes/MainMenu", Color.black, 0.5f);
            }, 9);
        }
    }
    private void OnDisable()
    {
        // Clearing the key stops a later game-over screen from reading this score again.
        PlayerPrefs.DeleteKey("score"); 
    }
}
