/*
 * Drag handler for the Mixer that drives an egg-mixing animation. Pressing swaps in the mixer-2
 * sprite. Each drag frame moves the mixer within a limited area and plays or resumes the EggLayer
 * animation and the MixinginBowl sound, and releasing pauses and stops them, so mixing only
 * advances while the mixer is held. When the EggLayer clip finishes, MixComplete removes this
 * component and calls Scene3.MixerBack.
 */
using System;
using DG.Tweening;
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragMixer : MonoBehaviour
{
	Vector3 screenPoint;
	Vector3 offset;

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
		if(this.transform.name == "Mixer")
		{
			GameObject.Find("Mixer").GetComponent<tk2dSprite>().SetSprite("mixer-2");
		}
	}

	private void OnMouseDrag()
	{
		// The mixer moves only while its current position lies in x -5.16..2.16 and y -0.60..1.20
		// reversed, that is y -1.20..0.60. The clamps below keep it inside, so one that starts
		// inside stays there.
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

						// A move out of range snaps back inward and raises ActionUpEvent while the
						// drag continues. For example, a pointer that takes x to 2.3 leaves the
						// mixer at x 2.00.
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

						GameObject.Find("EggLayer").transform.DOScale(new Vector3(1f,1f,1f),0.2f).SetEase(Ease.OutQuint);

						if(!GameObject.Find("EggLayer").GetComponent<tk2dSpriteAnimator>().IsPlaying("EggLayer"))
						{
							GameObject.Find("EggLayer").GetComponent<tk2dSpriteAnimator>().Play();
						}

						if(GameObject.Find("EggLayer").GetComponent<tk2dSpriteAnimator>().Paused)
						{
							GameObject.Find("EggLayer").GetComponent<tk2dSpriteAnimator>().Resume();
						}

						if(!GameObject.Find("MixinginBowl").GetComponent<AudioSource>().isPlaying)
						{
							GameObject.Find("MixinginBowl").GetComponent<AudioSource>().Play();
						}

						// Plain assignment replaces the handler on each frame rather than adding
						// another.
						GameObject.Find("EggLayer").GetComponent<tk2dSpriteAnimator>().AnimationCompleted = MixComplete;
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
		
		if(this.transform.name == "Mixer")
		{
			GameObject.Find("Mixer").GetComponent<tk2dSprite>().SetSprite("mixer-1");
			if(GameObject.Find("EggLayer").GetComponent<tk2dSpriteAnimator>().IsPlaying("EggLayer"))
			{
				// Pausing keeps the current frame, so the next drag resumes from there.
				GameObject.Find("EggLayer").GetComponent<tk2dSpriteAnimator>().Pause();
			}
			GameObject.Find("MixinginBowl").GetComponent<AudioSource>().Stop();
		}

		if(ActionUpEvent != null)
		{
			ActionUpEvent();
		}
	}

	void MixComplete (tk2dSpriteAnimator arg1, tk2dSpriteAnimationClip arg2)
	{
        Debug.Log("complete mix");
		Destroy(GameObject.Find("Mixer").GetComponent<DragMixer>());
		GameObject.Find("MixinginBowl").GetComponent<AudioSource>().Stop();

		GameObject.Find("Scene3").GetComponent<Scene3>().MixerBack();
	}
}
