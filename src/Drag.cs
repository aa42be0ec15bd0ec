/*
 * Drag-and-drop handler: OnMouseDown records the grab offset and the pick-up position in
 * GameManager, OnMouseDrag moves the object under the pointer and tests a fixed world-space
 * rectangle each frame, and OnMouseUp puts it back when no target was hit. The object's tag or
 * name picks the branch in each method. A hit moves the Hint object out to x -11.01 and passes the
 * object to a method on the Scene3, Scene4 or Scene5 component. Objects tagged Item or Item2 go
 * through two targets in turn, and the shared GameManager.b_Dip flag records which one comes next.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour
{
	/// <summary>
	/// Only its z is read, as the screen depth passed to ScreenToWorldPoint.
	/// </summary>
	private Vector3 screenPoint;
	/// <summary>
	/// World-space gap between the object and the pointer at press time. It is added back on each
	/// drag frame so the object keeps its grab point instead of jumping to centre on the pointer.
	/// </summary>
	private Vector3 offset;

	/// <summary>
	/// These fire on press, on each drag frame before the target checks, and on release. Each is
	/// checked for null because an event with no subscribers is null.
	/// </summary>
	public event Action ActionDownEvent;
	public event Action ActionMoveEvent;
	public event Action ActionUpEvent;

	private void OnMouseDown()
	{

		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		// The cursor stays hidden during the drag, and every drop branch and OnMouseUp show it
		// again.
		Cursor.visible = false;
		if(ActionDownEvent != null)
		{
			ActionDownEvent();
		}

		// Only the first matching branch runs, and Egg is tested first. An object named 1 to 4
		// therefore takes the name branch even if it is tagged Item.
		if(this.transform.tag == "Egg")
		{
			// Sorting order 9 draws the held object above the others. OnMouseUp sets Bag1 back to
			// 4 and Bag2 back to 6.
			this.gameObject.GetComponent<Renderer>().sortingOrder = 9;
			GameObject.Find("Hint").transform.DOMove(new Vector3(-1.01f, -0.7f, 0f), 0.5f, false).SetEase(Ease.OutBack);
		}
		else if(this.transform.name == "1" || this.transform.name == "2" || this.transform.name == "3" || this.transform.name == "4")
		{
			// Before dipping, the hint goes to the dip area. Once b_Dip is set, it moves to (3.12,
			// -1.28), next to the plate rectangle tested in OnMouseDrag.
			if(!GameManager.Instance.b_Dip)
				GameObject.Find("Hint").transform.DOMove(new Vector3(-1.01f, -0.7f, 0f), 0.5f, false).SetEase(Ease.OutBack);
			else
				GameObject.Find("Hint").transform.DOMove(new Vector3(3.117643f, -1.278206f, 0f), 0.5f, false).SetEase(Ease.OutBack);

			GameObject.Find("Pick").GetComponent<AudioSource>().Play();

            // Keeps the last picked of the four names in GameManager for other code to read.
            GameManager.Instance.itemName = this.transform.name;
		}
		else if(this.transform.tag == "Item")
		{
			if(!GameManager.Instance.b_Dip)
				GameObject.Find("Hint").transform.DOMove(new Vector3(-1.01f, -0.7f, 0f), 0.5f, false).SetEase(Ease.OutBack);
			else
				GameObject.Find("Hint").transform.DOMove(new Vector3(3.117643f, -1.278206f, 0f), 0.5f, false).SetEase(Ease.OutBack);

			GameObject.Find("Pick").GetComponent<AudioSource>().Play();
		}
		else if(this.transform.name == "Bag1")
		{
			this.gameObject.GetComponent<Renderer>().sortingOrder = 9;
			GameObject.Find("Hint").transform.DOMove(new Vector3(-1.01f, -0.7f, 0f), 0.5f, false).SetEase(Ease.OutBack);
		}
		else if(this.transform.name == "Bag2")
		{
			this.gameObject.GetComponent<Renderer>().sortingOrder = 9;
			// The held bag shows bread-crumb-1, and OnMouseUp switches it to bread-crumb-2.
			this.gameObject.GetComponent<tk2dSprite>().SetSprite("bread-crumb-1");
			GameObject.Find("Hint").transform.DOMove(new Vector3(-1.01f, -0.7f, 0f), 0.5f, false).SetEase(Ease.OutBack);
		}
		else if(this.transform.name == "Bag4")
		{
			GameObject.Find("Hint").transform.DOMove(new Vector3(-1.01f, -0.7f, 0f), 0.5f, false).SetEase(Ease.OutBack);
		}
		else if(this.transform.name == "Spoon")
		{
			GameObject.Find("Hint").transform.DOMove(new Vector3(-1.01f, -0.7f, 0f), 0.5f, false).SetEase(Ease.OutBack);
			// Straightens the spoon while it is held, and OnMouseUp tilts it back to 105 degrees.
			this.transform.DORotate(new Vector3(0f, 0f, 0f), 0.3f).SetEase(Ease.OutBack);
		}

		// Saved after the branches so OnMouseUp can return the object here. It is one shared slot,
		// so it holds only the latest press.
		GameManager.Instance.oldPos = this.gameObject.transform.position;

	}

	private void OnMouseDrag()
	{

		Vector3 currScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		// Mapping the pointer to world space and adding the grab offset keeps the grabbed point
		// under the pointer.
		Vector3 currPosition = Camera.main.ScreenToWorldPoint(currScreenPoint) + offset;
		transform.position = currPosition;

		if(ActionMoveEvent != null)
		{
			ActionMoveEvent();
		}

		// Each target test uses open intervals on the object's position and runs every drag frame.
		// For the Egg, a position of (1.0, -1.0) lies inside x -0.05..1.84 and y -1.65..-0.55, so
		// it triggers the break.
		if(this.transform.tag == "Egg")
		{
			if(this.gameObject.transform.position.x > -0.05f)
			{
				if(this.gameObject.transform.position.x < 1.84f)
				{
					if(this.gameObject.transform.position.y < -0.55f)
					{
						if(this.gameObject.transform.position.y > -1.65f)
						{
							// Destroy takes effect at the end of the frame, so the lines below
							// still run on this frame.
							Destroy(this.gameObject.GetComponent<Drag>());
							Cursor.visible = true;
							GameObject.Find("Hint").transform.DOMove(new Vector3(-11.01f, 0.7f, 0f), 0.5f, false).SetEase(Ease.OutBack);
							GameObject.Find("Scene3").GetComponent<Scene3>().EggBreakAnim(this.gameObject);
						}
					}
				}
			}
		}
		else if(this.transform.tag == "Item")
		{
			// This has two stages. Until b_Dip is set, only the dip rectangle counts, and after
			// that only the plate rectangle does.
			if(!GameManager.Instance.b_Dip)
			{
				if(this.gameObject.transform.position.x > -1.0f)
				{
					if(this.gameObject.transform.position.x < 1.84f)
					{
						if(this.gameObject.transform.position.y < -0.10f)
						{
							if(this.gameObject.transform.position.y > -2.65f)
							{
								Debug.Log("item dip");
								// Each frame held inside the rectangle raises the first child's
								// sprite alpha by 0.008, so starting from alpha 0 it takes 125
								// frames to reach 1. The colour is rebuilt as white with the new
								// alpha.
								if(this.gameObject.transform.GetChild(0).gameObject.GetComponent<tk2dSprite>().color.a < 1.0f)
								{
									this.gameObject.transform.GetChild(0).gameObject.GetComponent<tk2dSprite>().color = new Color(1.0f,1.0f,1.0f,this.gameObject.transform.GetChild(0).gameObject.GetComponent<tk2dSprite>().color.a + 0.008f);
								}
								else
								{
									// The flag lives in GameManager, so it also changes where
									// OnMouseDown sends the hint on the next press.
									GameManager.Instance.b_Dip = true;
									GameObject.Find("Hint").transform.DOMove(new Vector3(-11.01f, -0.7f, 0f), 0.5f, false).SetEase(Ease.OutBack);
									GameObject.Find("DeepReady").GetComponent<ParticleSystem>().Play();
								}
							}
						}
					}
				}
			}
			else
			{
				// Plate rectangle: x between 2.50 and 4.84, y between -3.10 and -1.35.
				if(this.gameObject.transform.position.x > 2.50f)
				{
					if(this.gameObject.transform.position.x < 4.84f)
					{
						if(this.gameObject.transform.position.y < -1.35f)
						{
							if(this.gameObject.transform.position.y > -3.10f)
							{
								Debug.Log("item in plate");
								Destroy(this.gameObject.GetComponent<Drag>());
								// The collider is removed as well, so the placed item can no
								// longer be clicked.
								Destroy(this.gameObject.GetComponent<BoxCollider>());
								Cursor.visible = true;
								// Cleared so the next item starts again at the dip stage.
								GameManager.Instance.b_Dip = false;
								GameObject.Find("Scene4").GetComponent<Scene4>().InToPlate(this.gameObject);
								GameObject.Find("Hint").transform.DOMove(new Vector3(-11.01f, -0.7f, 0f), 0.5f, false).SetEase(Ease.OutBack);
							}
						}
					}
				}
			}
		}
		else if(this.transform.name == "Bag1")
		{
			// The bags and the spoon share one rectangle, with x between -1.0 and 1.84 and y
			// between -1.0 and 1.0.
			if(this.gameObject.transform.position.x > -1.0f)
			{
				if(this.gameObject.transform.position.x < 1.84f)
				{
					if(this.gameObject.transform.position.y < 1.0f)
					{
						if(this.gameObject.transform.position.y > -1.0f)
						{
							Destroy(this.gameObject.GetComponent<Drag>());
							Cursor.visible = true;
							GameObject.Find("Hint").transform.DOMove(new Vector3(-11.01f, 0.7f, 0f), 0.5f, false).SetEase(Ease.OutBack);
							GameObject.Find("Scene5").GetComponent<Scene5>().FlourAdd(this.gameObject);
						}
					}
				}
			}
		}
		else if(this.transform.name == "Bag2")
		{
			if(this.gameObject.transform.position.x > -1.0f)
			{
				if(this.gameObject.transform.position.x < 1.84f)
				{
					if(this.gameObject.transform.position.y < 1.0f)
					{
						if(this.gameObject.transform.position.y > -1.0f)
						{
							Destroy(this.gameObject.GetComponent<Drag>());
							Cursor.visible = true;
							GameObject.Find("Hint").transform.DOMove(new Vector3(-11.01f, 0.7f, 0f), 0.5f, false).SetEase(Ease.OutBack);
							GameObject.Find("Scene5").GetComponent<Scene5>().CornAdd(this.gameObject);
						}
					}
				}
			}
		}
		else if(this.transform.name == "Bag4")
		{
			if(this.gameObject.transform.position.x > -1.0f)
			{
				if(this.gameObject.transform.position.x < 1.84f)
				{
					if(this.gameObject.transform.position.y < 1.0f)
					{
						if(this.gameObject.transform.position.y > -1.0f)
						{
							Destroy(this.gameObject.GetComponent<Drag>());
							Cursor.visible = true;
							GameObject.Find("Hint").transform.DOMove(new Vector3(-11.01f, 0.7f, 0f), 0.5f, false).SetEase(Ease.OutBack);
							GameObject.Find("Scene5").GetComponent<Scene5>().RedChilliAdd(this.gameObject);
						}
					}
				}
			}
		}
		else if(this.transform.name == "Bag3")
		{
			if(this.gameObject.transform.position.x > -1.0f)
			{
				if(this.gameObject.transform.position.x < 1.84f)
				{
					if(this.gameObject.transform.position.y < 1.0f)
					{
						if(this.gameObject.transform.position.y > -1.0f)
						{
							Destroy(this.gameObject.GetComponent<Drag>());
							Cursor.visible = true;
							GameObject.Find("Hint").transform.DOMove(new Vector3(-11.01f, 0.7f, 0f), 0.5f, false).SetEase(Ease.OutBack);
							GameObject.Find("Scene5").GetComponent<Scene5>().SaltAdd(this.gameObject);
						}
					}
				}
			}
		}
		else if(this.transform.name == "Spoon")
		{
			if(this.gameObject.transform.position.x > -1.0f)
			{
				if(this.gameObject.transform.position.x < 1.84f)
				{
					if(this.gameObject.transform.position.y < 1.0f)
					{
						if(this.gameObject.transform.position.y > -1.0f)
						{
							Destroy(this.gameObject.GetComponent<Drag>());
							Cursor.visible = true;
							GameObject.Find("Hint").transform.DOMove(new Vector3(-11.01f, 0.7f, 0f), 0.5f, false).SetEase(Ease.OutBack);
							GameObject.Find("Scene5").GetComponent<Scene5>().SpoonMovePath();
						}
					}
				}
			}
		}
		else if(this.transform.tag == "Item2")
		{
			// Same two stages as Item, but the plate drop goes to Scene5 instead of Scene4.
			if(!GameManager.Instance.b_Dip)
			{
				if(this.gameObject.transform.position.x > -1.0f)
				{
					if(this.gameObject.transform.position.x < 1.84f)
					{
						if(this.gameObject.transform.position.y < -0.10f)
						{
							if(this.gameObject.transform.position.y > -2.65f)
							{
								Debug.Log("item dip");
								if(this.gameObject.transform.GetChild(0).gameObject.GetComponent<tk2dSprite>().color.a < 1.0f)
								{
									this.gameObject.transform.GetChild(0).gameObject.GetComponent<tk2dSprite>().color = new Color(1.0f,1.0f,1.0f,this.gameObject.transform.GetChild(0).gameObject.GetComponent<tk2dSprite>().color.a + 0.008f);
								}
								else
								{
									GameManager.Instance.b_Dip = true;
									GameObject.Find("Hint").transform.DOMove(new Vector3(-11.01f, -0.7f, 0f), 0.5f, false).SetEase(Ease.OutBack);
									GameObject.Find("DeepReady").GetComponent<ParticleSystem>().Play();
								}
							}
						}
					}
				}
			}
			else
			{
				if(this.gameObject.transform.position.x > 2.50f)
				{
					if(this.gameObject.transform.position.x < 4.84f)
					{
						if(this.gameObject.transform.position.y < -1.35f)
						{
							if(this.gameObject.transform.position.y > -3.10f)
							{
								Debug.Log("item in plate");
								Destroy(this.gameObject.GetComponent<Drag>());
								Destroy(this.gameObject.GetComponent<BoxCollider>());
								Cursor.visible = true;
								GameManager.Instance.b_Dip = false;
								GameObject.Find("Scene5").GetComponent<Scene5>().InToPlate(this.gameObject);
								GameObject.Find("Hint").transform.DOMove(new Vector3(-11.01f, -0.7f, 0f), 0.5f, false).SetEase(Ease.OutBack);
							}
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Runs only when the object is let go outside its targets: a drop destroys this component
	/// before the release, so the drop shows the cursor again itself.
	/// </summary>
	private void OnMouseUp()
	{
		Cursor.visible = true;

		if(ActionUpEvent != null)
		{
			ActionUpEvent();
		}

		if(this.transform.name == "Bag1")
		{
			// Restores the draw orders that were raised on press.
			this.gameObject.GetComponent<Renderer>().sortingOrder = 4;
			GameObject.Find("Hint").transform.DOMove(new Vector3(-4.564759f, -0.5309349f, 0f), 0.5f, false).SetEase(Ease.OutBack);
		}
		else if(this.transform.name == "Bag2")
		{
			this.gameObject.GetComponent<Renderer>().sortingOrder = 6;
			this.gameObject.GetComponent<tk2dSprite>().SetSprite("bread-crumb-2");
			GameObject.Find("Hint").transform.DOMove(new Vector3(-3.564759f, -0.5309349f, 0f), 1.0f, false).SetEase(Ease.OutBack);
		}
		else if(this.transform.name == "Bag4")
		{
			GameObject.Find("Hint").transform.DOMove(new Vector3(-3.564759f, -0.5309349f, 0f), 1.0f, false).SetEase(Ease.OutBack);
		}
		else if(this.transform.name == "Spoon")
		{
			GameObject.Find("Hint").transform.DOMove(new Vector3(-1.01f, -0.7f, 0f), 0.5f, false).SetEase(Ease.OutBack);
			this.transform.DORotate(new Vector3(0f, 0f, 105f), 0.4f).SetEase(Ease.OutBack);
		}

		// Puts the object back at its pick-up point, as it was not dropped on a target.
		this.gameObject.transform.position = GameManager.Instance.oldPos;
	}
}
