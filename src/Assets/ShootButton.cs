using UnityEngine;

public class ShootButton : MonoBehaviour {

	public Weapon leftHandWeapon;
	public Weapon rightHandWeapon;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Sets the shared static flag that StickManController reads every physics step; releasing
	/// clears it.
	/// </summary>
	public void OnShootButtonDown()
	{
		StickManController.isShooting = true;
	}
	public void OnShootButtonUp()
	{
		StickManController.isShooting = false;
	}
}
