using UnityEngine;

/// <summary>
/// No behaviour of its own; everything comes from enemyBaseController.
/// </summary>
public class enemyMouthController : enemyBaseController
{

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
