/*
 * On start, shows the Buttons object and hides the rmBuy object.
 */
using UnityEngine;

public class Bell204 : MonoBehaviour 
{
   
    public GameObject Buttons;
    public GameObject rmBuy;
	// Use this for initialization
	void Start () 
    {
      Buttons.active = true;
      rmBuy.active = false;
	}
}
