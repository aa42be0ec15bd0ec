/*
 * Drag handler for the spoon, using the same movement gate and clamps as the mixer drag. On each
 * frame it moves, the spoon grows the FinalLayer object toward full size. Once FinalLayer's x
 * scale reaches 1, MixComplete removes this component, stops the MixinginBowl sound and calls
 * Scene5.SpoonBack.
 */
using System;
using DG.Tweening;
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragSpoon : MonoBehaviour
{
	Vector3 screenPoint;
	Vector3 offset;
	/// <summary>
	/// Target scale for FinalLayer, raised by 0.002 on each moving drag frame. It is kept across
	/// releases, so progress carries over from one drag to the next.
	/// </summary>
	private float scaleup = 0f;
	public event Action ActionDownEvent;
	public event Action ActionMoveEvent;
	public event Action ActionUpEvent;

	private void OnMouseDown()
	{
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		if(ActionDownEvent != null)
		{
			ActionDownEvent();
		}
		this.gameObject.GetComponent<tk2dSprite>().SetSprite("speeon-2");

	}

	private void OnMouseDrag()
	{
		if(this.gameObject.transform.position.x >= -5.16f)
		{
			if(this.gameObject.transform.position.x <= 2.16f)
			{
				if(this.gameObject.transform.position.y >= -1.20f)
				{
					if(this.gameObject.transform.position.y <= 0.60f)
					{
						Vector3 currScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
						Vector3 currPosition = Camera.main.ScreenToWorldPoint(currScreenPoint) + offset;
						transform.position = currPosition;

						if(currPosition.x > 2.16f)
						{
							transform.position = new Vector3(2.00f,this.gameObject.transform.position.y,0.0f);
							if(ActionUpEvent != null)
							{
								ActionUpEvent();
							}
						}
						else if(currPosition.x < -0.1279857f)
						{
							transform.position = new Vector3(-0.20f,this.gameObject.transform.position.y,0.0f);
							if(ActionUpEvent != null)
							{
								ActionUpEvent();
							}
						}

						if(currPosition.y > 0.50f)
						{
							transform.position = new Vector3(this.gameObject.transform.position.x,0.20f,0.0f);
							if(ActionUpEvent != null)
							{
								ActionUpEvent();
							}
						}
						else if(currPosition.y < -1.1f)
						{
							transform.position = new Vector3(this.gameObject.transform.position.x,-0.90f,0.0f);
							if(ActionUpEvent != null)
							{
								ActionUpEvent();
							}
						}

						scaleup += 0.002f;
						// The test reads the actual scale, which trails scaleup by the 0.2 s
						// tween. Starting from 0, scaleup reaches 1 after 500 drag frames, and
						// completion follows once the tween catches up.
						if(GameObject.Find("FinalLayer").transform.localScale.x < 1.0f)
						{
							GameObject.Find("FinalLayer").transform.DOScale(new Vector3(scaleup,scaleup,scaleup),0.2f);
						}
						else
						{
							// Runs on the first frame at full scale. Destroying this component
							// then stops further drag calls.
							MixComplete();
						}
						
					}
				}
			}
		}

		if(ActionMoveEvent != null)
		{
			ActionMoveEvent();
		}
	}

	private void OnMouseUp()
	{
		Cursor.visible = true;
		
		if(this.transform.name == "Spoon")
		{
			this.gameObject.GetComponent<tk2dSprite>().SetSprite("speeon-2");
			GameObject.Find("MixinginBowl").GetComponent<AudioSource>().Stop();
		}

		if(ActionUpEvent != null)
		{
			ActionUpEvent();
		}
	}

	void MixComplete()
	{
        Debug.Log("complete mix");
		Destroy(GameObject.Find("Spoon").GetComponent<DragSpoon>());
		GameObject.Find("MixinginBowl").GetComponent<AudioSource>().Stop();

		GameObject.Find("Scene5").GetComponent<Scene5>().SpoonBack();
	}
}
