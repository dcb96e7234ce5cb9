/*
 * Scrolls this object forward along z from its starting position in an endless loop.
 */
using UnityEngine;
public class BGScrolller : MonoBehaviour {
	public float scrollSpeed;
	public float tileSizeZ;
 
	private Vector3 startPosition;
 
	void Start()
	{
		startPosition = transform.position;
	}
 
	void Update()
	{
		// Mathf.Repeat wraps the offset into [0, tileSizeZ); with speed 2 and tile 10, at 6
		// seconds the offset is 2.
		float newPosition = Mathf.Repeat(Time.time * scrollSpeed, tileSizeZ);
		transform.position = startPosition + Vector3.forward * newPosition;
	}
}
