// Stand-in for the menu camera's shaker script: while shake is above 0 it jitters its object
// around where it stood, and shake runs down by one a second.
using UnityEngine;

public class shakerJS : MonoBehaviour {
	public float shake;
	const float amount = 0.1f;
	Vector3 rest;
	bool shaking;

	void Update() {
		if (shake > 0f) {
			if (!shaking) { rest = transform.position; shaking = true; }
			transform.position = rest + new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), Random.Range(-1f, 1f)) * amount;
			shake -= Time.deltaTime;
		} else if (shaking) {
			shake = 0f;
			transform.position = rest;
			shaking = false;
		}
	}
}
