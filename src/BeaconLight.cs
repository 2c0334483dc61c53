/*
 * Spins the child object named reflektor around its local Y axis, adding 450 degrees per second of
 * frame time.
 */
using UnityEngine;

public class BeaconLight : MonoBehaviour
{
	private GameObject reflektor;
	private float angle;

	void Awake ()
	{
		reflektor = gameObject.transform.Find ("reflektor").gameObject;
		angle = 0;
	}

	void Update ()
	{
		this.angle += Time.deltaTime * 450;
		this.reflektor.transform.localEulerAngles = new Vector3 (0, this.angle, 0);
	}
}
