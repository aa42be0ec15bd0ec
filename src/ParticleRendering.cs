/*
 * Applies the Inspector-set sortingorder to this object's Renderer once, at Start.
 */
using UnityEngine;
public class ParticleRendering : MonoBehaviour
{
	[SerializeField]
	private int sortingorder;

	void Start()
	{ 
		this.gameObject.GetComponent<Renderer>().sortingOrder = this.sortingorder;
	}
}
