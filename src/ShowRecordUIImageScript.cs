/*
 * Copies ShowRecordMessageStr into the Text in Start and destroys the object one second later
 * through Invoke. The property therefore has to be set before Start runs, for example right after
 * Instantiate in the same frame.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 等一秒后自动删除
/// </summary>
public class ShowRecordUIImageScript : MonoBehaviour
{

    public Text show;


    private string showRecordMessageStr;

    /// <summary>
    /// Setting this after Start has no visible effect unless ShowRecordMessage is called again.
    /// </summary>
    public string ShowRecordMessageStr
    {
        get { return showRecordMessageStr;}
        set { showRecordMessageStr = value;}
    }

	// Use this for initialization
	void Start () {
        Debug.Log(showRecordMessageStr);
        ShowRecordMessage();
        Invoke("DestroyThisEffect", 1);
    }
    /// <summary>
    /// 展示提现记录
    /// </summary>
    public void ShowRecordMessage()
    {
        
          show.text = showRecordMessageStr;
        
    }

    /// <summary>
    /// 销毁动画
    /// </summary>
    public void DestroyThisEffect()
    {
        Destroy(this.gameObject);
    }
}
