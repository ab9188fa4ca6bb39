/*
 * Hooks the Button on this object so that a click loads and instantiates the money-record canvas
 * from Resources. When WXMenagerScript.WXToken equals "00000", the click does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetMoneyRecordShowUIScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
        transform.GetComponent<Button>().onClick.AddListener(GetMoneyButtonRecord);
	}

    void GetMoneyButtonRecord()
    {
        if (WXMenagerScript.WXToken == "00000")
        {
            return;
        }
            Instantiate(Resources.Load("UI/UIPage/RedPackage/GetMoneyRecordCanvas"));
    }
    
}
