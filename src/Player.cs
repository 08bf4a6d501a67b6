/*
 * Moves the player on the ground plane with the vertical and horizontal input axes, scaled by
 * speed and frame time, and remembers the stove whose trigger it last entered, showing that
 * stove's hint and passing Space, Return or E presses to its Interact.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    public float speed = 0.5f;

    private CharacterController character;
    private Stove myStove;
    
    // Start is called before the first frame update
    void Start()
    {
        character = GetComponent<CharacterController>();
    }

    // Update is called once per frame
    void Update()
    {
        float vertical = Input.GetAxis("Vertical");
        float horizontal = Input.GetAxis("Horizontal");
        character.Move(Vector3.forward * vertical * Time.deltaTime * speed + Vector3.right * horizontal * Time.deltaTime * speed);

        if (Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.E)) {
            if (myStove) {
                myStove.Interact();
            }
        }
    }

    private void OnTriggerEnter(Collider other) {
        if (other.CompareTag("Stove")) {
            // Entering a second stove's trigger hides the first one's hint, so only one hint shows
            // at a time.
            if (myStove) {
                myStove.SetHintVisible(false);
            }
            myStove = other.GetComponent<Stove>();
            myStove.SetHintVisible(true);
        }
    }

    private void OnTriggerExit(Collider other) {
        // Leaving an older stove's trigger changes nothing.
        if (other.GetComponent<Stove>() == myStove) {
            myStove.SetHintVisible(false);
            myStove = null;
        }
    }
}
