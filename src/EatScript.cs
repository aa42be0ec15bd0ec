using UnityEngine;
using DG.Tweening;

/// <summary>
/// Added to "Bg (1)" by Scene7 beside FinalScene; each press eats the next piece of the active item
/// set, and once all its pieces are eaten a press does nothing.
/// </summary>
public class EatScript : MonoBehaviour {

	private int eaten;

	void OnMouseDown()
	{
		GameObject itemSet = GameObject.Find("Scene7").GetComponent<Scene7>().CheckenItemSet[GameManager.Instance.i_itemShapeSelcet - 1];
		if(eaten < itemSet.transform.childCount)
		{
			itemSet.transform.GetChild(eaten).DOScale(new Vector3(0,0,0),0.5f).SetEase(Ease.InQuint);
			eaten++;
		}
	}
}
