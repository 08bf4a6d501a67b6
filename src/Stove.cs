/*
 * Runs one stove's cooking cycle: every five seconds an empty stove turns raw, raw turns perfect
 * and perfect turns overcooked, where it stays until the player clears it. The state is not stored
 * but read back from which of the three food objects is active, so SetState and GetState must
 * agree on them. Interact, called by the player, scores perfect food and handles shaking.
 */
using UnityEngine;

public class Stove : MonoBehaviour {
    private enum State {
        RAW,
        PERFECT,
        OVERCOOKED,
        EMPTY
    }

    public GameObject raw;
    public GameObject perfect;
    public GameObject overcooked;

    private Animator animator;
    private float nextChange;
    private Score score;
    public GameObject hint;
    private int scoreBonus;

    // Start is called before the first frame update
    void Start() {
        SetHintVisible(false);
        animator = GetComponent<Animator>();
        score = FindObjectOfType<Score>();
        SetState(State.EMPTY);
    }
    

    // Update is called once per frame
    void Update() {
        nextChange -= Time.deltaTime;
        // Once overcooked, nothing advances, so the timer keeps falling below zero.
        if (nextChange < 0) {
            switch (GetState()) {
                case State.EMPTY:
                    SetState(State.RAW);
                    break;
                case State.RAW:
                    SetState(State.PERFECT);
                    break;
                case State.PERFECT:
                    SetState(State.OVERCOOKED);
                    break;
                case State.OVERCOOKED:
                    FindObjectOfType<Score>();
                    break;
                default:
                    break;
            }
        }
    }

    public void SetHintVisible(bool visible) {
        hint.SetActive(visible);
    }

    public void Interact() {
        if (GetState() == State.PERFECT) {
            animator.SetTrigger("Jump");
            SetState(State.EMPTY);
            // Each shake of raw food added 20, so serving after two shakes gives 140.
            score.AddToScore(100 + scoreBonus);
            scoreBonus = 0;
        } else if (!animator.GetCurrentAnimatorStateInfo(0).IsName("Switch")) {
            animator.SetTrigger("Shake");
            switch (GetState()) {
                case State.RAW:
                    scoreBonus += 20;
                    break;
                case State.OVERCOOKED:
                    // Clearing burnt food forfeits any bonus built up.
                    scoreBonus = 0;
                    SetState(State.EMPTY);
                    break;
                default:
                    break;
            }
        }
    }

    private State GetState() {
        if (raw.activeSelf) {
            return State.RAW;
        } else if (perfect.activeSelf) {
            return State.PERFECT;
        } else if (overcooked.activeSelf) {
            return State.OVERCOOKED;
        } else {
            return State.EMPTY;
        }
    }

    private void SetState(State state) {
        // Every state change restarts the five-second countdown to the next step.
        nextChange = 5f; //Magic Number <3 
        raw.SetActive(state == State.RAW);
        perfect.SetActive(state == State.PERFECT);
        overcooked.SetActive(state == State.OVERCOOKED);
    }
}
