using UnityEngine;

public class KitchenSpot : MonoBehaviour {
    public bool startFilled; // For debug reasons, to use edited starting positions

    public GameObject stove; 
    private float createStoveIn;

    void Start() {
        createStoveIn = Random.Range(3f, 50f);
        stove.SetActive(false);
        // Zero makes the stove appear on the first Update instead of after a random 3 to 50
        // seconds.
        if (startFilled) {
            createStoveIn = 0;
        }
    }

    // Update is called once per frame
    void Update() {
        createStoveIn -= Time.deltaTime;
        // The activeSelf check lets this activate the stove once; nothing here hides it again.
        if (createStoveIn < 0 && !stove.activeSelf) {
            stove.SetActive(true);
        }
    }
}
