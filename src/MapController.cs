/*
 * Caches the MapMenu on the same object, which RequireComponent guarantees exists.
 */
using UnityEngine;

[RequireComponent(typeof(MapMenu))]
public class MapController : MonoBehaviour
{
	protected MapMenu viewer;

	private void Awake()
	{
		this.viewer = base.GetComponent<MapMenu>();
	}
}
