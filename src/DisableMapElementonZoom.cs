using UnityEngine;

public class DisableMapElementonZoom : MonoBehaviour
{
	private MapMenu mapMenu;

	public float disableAtZoom = 3f;

	private void Start()
	{
		this.mapMenu = Object.FindObjectOfType<MapMenu>();
	}

	private void Update()
	{
		// Hidden at or above disableAtZoom, and visible below it.
		if (this.mapMenu.currentZoom >= this.disableAtZoom)
		{
			base.gameObject.SetActive(false);
		}
		else
		{
			base.gameObject.SetActive(true);
		}
	}
}
