using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Plain class shared by all scenes; its one instance lives for the whole run.
/// </summary>
public class GameManager
{
	private static GameManager instance;


	public int i_eggBreakCount = 0;
	public int i_itemShapeSelcet = 4;
	public int I_itemCount = 1;
	/// <summary>
	/// True once a piece has been fully coated; Drag then routes the piece to the plate instead of
	/// the batter bowl.
	/// </summary>
	public bool b_Dip = false;
	public string message;
	public string itemName = "1";
	public Vector3 oldPos;
	private GameManager() {}
	
	/// <summary>
	/// Lazily created on first access; not thread-safe, which is fine since it is only touched from
	/// Unity callbacks.
	/// </summary>
	public static GameManager Instance {
		get {
			if (instance == null) {
				instance = new GameManager();
			}
			return instance;
		}
	}
}
