/*
 * Counts down a 60-second round, adds points only while time remains, and rewrites both labels
 * every frame; Escape quits and R reloads the active scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Score : MonoBehaviour {
    public const float TOTAL_TIME = 60f;

    public Text timeText;
    public float time;

    public Text scoreText;
    public float score;

    // Start is called before the first frame update
    void Start() {
        time = TOTAL_TIME;
        score = 0;
        RefreshText();
    }

    // Update is called once per frame
    void Update() {
        time -= Time.deltaTime;
        RefreshText();

        if (Input.GetKeyDown(KeyCode.Escape)) {
            Application.Quit();
        }
        if (Input.GetKeyDown(KeyCode.R)) {
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
    }

    public void AddToScore(int n) {
        // Points arriving after the countdown passes zero are dropped.
        if (time > 0) {
            score += n;
            RefreshText();
        }
    }

    void RefreshText() {
        if (time > 0) {
            // For time 45.678 the label reads 0:45:67, that is, whole minutes, seconds padded to
            // two digits, then hundredths.
            float realSeconds = Mathf.Floor(time % 60);
            timeText.text = Mathf.Floor(time / TOTAL_TIME) + ":" + (realSeconds < 10 ? "0" : "") + realSeconds + ":" + Mathf.Floor((time % 1) * 100).ToString("00");
        } else {
            timeText.text = "Time is out! Press [R] to restart.";
        }
        scoreText.text = score.ToString();
    }
}
