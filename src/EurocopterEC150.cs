/*
 * On start, makes the Buttons object active and the rmBuy object inactive.
 */
using UnityEngine;

public class EurocopterEC150 : MonoBehaviour {

    public GameObject Buttons;
    public GameObject rmBuy;
    // Use this for initialization
    void Start()
    {
        Buttons.active = true;
        rmBuy.active = false;
    }
}
