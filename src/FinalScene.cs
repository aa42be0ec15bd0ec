using UnityEngine;

/// <summary>
/// Added to "Bg (1)" by Scene7 when the meal is served; plays the celebration that ends every other
/// scene.
/// </summary>
public class FinalScene : MonoBehaviour {

	void Start () 
	{
		for(int i = 1; i < 5; i++)
		{
			GameObject.Find("PartyR" + i).GetComponent<ParticleSystem>().Play();
			GameObject.Find("PartyL" + i).GetComponent<ParticleSystem>().Play();
		}
		GameObject.Find("PartyHorn").GetComponent<AudioSource>().Play();
	}
}
