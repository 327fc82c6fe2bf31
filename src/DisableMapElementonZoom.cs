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
		// Hidden at or above disableAtZoom, and visible below it. Only the renderer is switched:
		// the object stays active, so Update keeps running and shows it again.
		if (this.mapMenu.currentZoom >= this.disableAtZoom)
		{
			base.GetComponent<Renderer>().enabled = false;
		}
		else
		{
			base.GetComponent<Renderer>().enabled = true;
		}
	}
}
