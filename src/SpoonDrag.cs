/*
 * Lets an item follow the mouse while dragged, and hands it to Scene6 once it enters the plate
 * area.
 */
using UnityEngine;

public class SpoonDrag : MonoBehaviour 
{
				
				public event System.Action ActionDownEvent;
				public event System.Action ActionMoveEvent;
				public event System.Action ActionUpEvent;
				Vector3 screenPoint;
				Vector3 offset;
			

				void Start () 
				{
	
				}

				void Update () 
				{
	
				}

				void OnMouseDown()
				{
	
				}

				void OnMouseDrag()
				{			
				
						Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
						Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
						transform.position = new Vector3 (curPosition.x, curPosition.y, 0);
			
						// Only Item2-tagged objects inside x 0.05 to 5 and y 0.592 to 2.657 count
						// as dropped. Removing this component ends dragging for that item before
						// InToPlate places it.
						if(this.gameObject.transform.tag == "Item2")
						{
								if(this.gameObject.transform.position.x>0.05f)
								{
										if(this.gameObject.transform.position.x<5f)
										{
												if(this.gameObject.transform.position.y<2.657f)
												{
														if(this.gameObject.transform.position.y>0.592f)
														{
																Destroy(this.gameObject.GetComponent<SpoonDrag>());
																GameObject.Find("Scene6").GetComponent<Scene6>().InToPlate(this.gameObject);
														}
												}
										}
								}
						}
						
						// Any listeners are told about every drag step.
						if (ActionMoveEvent!=null) 
						{	
								ActionMoveEvent();
						}
				}
	

}
