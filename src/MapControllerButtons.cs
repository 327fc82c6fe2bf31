/*
 * Forwards clicks from two zoom buttons to the scene's MapMenu, subscribing only while this
 * component is enabled.
 */
using UnityEngine;

public class MapControllerButtons : MonoBehaviour
{
	private MapMenu viewer;

	public tk2dUIItem buttonZoomIn;

	public tk2dUIItem buttonZoomOut;

	private void Start()
	{
		this.viewer = UnityEngine.Object.FindObjectOfType<MapMenu>();
	}

	private void OnEnable()
	{
		this.buttonZoomIn.OnClickUIItem += this.ClickedZoom;
		this.buttonZoomOut.OnClickUIItem += this.ClickedZoom;
	}

	private void OnDisable()
	{
		this.buttonZoomIn.OnClickUIItem -= this.ClickedZoom;
		this.buttonZoomOut.OnClickUIItem -= this.ClickedZoom;
	}

	private void ClickedZoom(tk2dUIItem uiItem)
	{
		// Both buttons share one handler and the item's name picks the direction, so any button
		// not named ZoomIn zooms by +0.33.
		if (uiItem.name == "ZoomIn")
		{
			this.viewer.ZoomCamera(-0.33f);
		}
		else
		{
			this.viewer.ZoomCamera(0.33f);
		}
	}
}
