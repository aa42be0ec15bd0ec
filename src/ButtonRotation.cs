using UnityEngine;

public class ButtonRotation : MonoBehaviour {

	public float rotationValue = -20;
	public float time = .5f;

	// Use this for initialization
	void Start () 
	{
		// Starts at the opposite angle so the ping-pong swings between -rotationValue and
		// rotationValue. With -20 the button rotates 20 degrees and swings to -20.
		float resetValue = rotationValue  * -1.0f;
		
		gameObject.transform.Rotate(new Vector3(0, 0, resetValue));
		
		iTween.RotateTo(gameObject, iTween.Hash("z", rotationValue, "time", time,"looptype", iTween.LoopType.pingPong,"easetype", iTween.EaseType.linear));	
	}
	
	// Update is called once per frame
	void Update () {
	}
}
