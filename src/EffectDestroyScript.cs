/*
 * Destroys its own GameObject three seconds after Start runs.
 */
using UnityEngine;

public class EffectDestroyScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Invoke("DestroyThisEffect", 3);
	}

    public void DestroyThisEffect()
    {
        Destroy(gameObject);
    }
}
