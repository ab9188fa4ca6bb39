using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The swinging aim arrow. One shot per instance: the component destroys itself after the ball is
/// launched.
/// </summary>
public class PointerMoveScript : MonoBehaviour
{
    /// <summary>
    /// 箭头方向最大
    /// </summary>
    private float maxRotationAngle = 33;
    /// <summary>
    /// 箭头方向最小
    /// </summary>
    private float minRotationAngle = -33;
    /// <summary>
    /// 箭头方向
    /// </summary>
    private int pointerRotationDirection = 1;
    /// <summary>
    /// 箭头转动速度
    /// </summary>
    private float pointerRotationSpeed = 3;
    
    // 主角的Y轴
    private float rotationY;

    // 角色动画控制器
    private Animator _playerAnimator;


    /// <summary>
    /// 当前角度
    /// </summary>
    private float angle;
    /// <summary>
    /// 控制球运转方向
    /// </summary>
    private int angleTargetNum;

    /// <summary>
    /// 角度边界数字
    /// </summary>
    const float angleBAN = 2.9f;

    /// <summary>
    /// 是否开始
    /// </summary>
    private bool isSwinging = true;



    // Use this for initialization
    void Start()
    {
        _playerAnimator = GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>();
        // The coroutine keeps running after a shot, but it does no work once isSwinging is
        // false.
        StartCoroutine("RotationIE");
    }

    /// <summary>
    /// 箭头自动移动
    /// </summary>
    /// <returns></returns>
    IEnumerator RotationIE()
    {

        while (true)
        {
            if (isSwinging)
            {
                ControllerPointerRotation();
            }

            yield return null;
        }
    }

    void Update()
    {
    }

    /// <summary>
    /// 玩游戏的方法
    /// </summary>
    public void PlayGame()
    {
        AudioSourceFootBallScript.musicClip_Action(2);
        // 让运动管理器知道球开始运动。控制速度
        GameControllerScript.Instance.FootBallMove = true;

        // Stops the swing so the captured angle is final.
        isSwinging = false;

        // 获取并且给角度安大于0的数字
        var inspectorRotationValue = MyToolsScript.Instance.GetInspectorRotationValueMethod(transform).y;
        // Only the magnitude is used, so left and right swings of equal size score the same.
        angle = Mathf.Abs(inspectorRotationValue);
        angleTargetNum = GetNum(angle);

        // 调用角色射击，速度
        _playerAnimator.Play("PlayFootBall");
        // Applies Play now, so the state info below is the kick's and not the previous state's.
        _playerAnimator.Update(0);

        // Launches the ball 0.2 s before the kick clip ends.
        Invoke("StarBallMove", _playerAnimator.GetCurrentAnimatorStateInfo(0).length - 0.2f);

    }

    /// <summary>
    /// 让球开始运动
    /// </summary>
    private void StarBallMove()
    {

        AudioSourceFootBallScript.musicClip_Action(3);

        var direction = GameObject.Find("Target").transform.position - transform.position;

        // Speed drops with angle. Example: angle 5 gives 1.2 - 0.5 = 0.7. Past 12 degrees the
        // speed becomes negative.
        GameObject.FindGameObjectWithTag("Ball").GetComponent<BallMoveScript>().StarBallMove(direction,1.2f- angle*0.1f, angleTargetNum);
        
        // Removing the component ends the swing coroutine, so a second PlayGame cannot fire.
        Destroy(transform.GetComponent<PointerMoveScript>());
    }




    /// <summary>
    /// 设置角度转动
    /// </summary>
    private void ControllerPointerRotation()
    {
        // 获取箭头的Y 轴值
        rotationY = MyToolsScript.Instance.GetInspectorRotationValueMethod(transform).y;

        // 让箭头进行左右转动
        // 如果 箭头角度到达最小值 则 运动方向变换
        if (rotationY <= minRotationAngle)
        {
            // The limits are tested after the rotation overshoots, so the angle can pass ±33
            // slightly before reversing.
            pointerRotationDirection = 1;
        }
        // 如果 箭头角度到达最大值 则 运动方向变换
        if (rotationY >= maxRotationAngle)
        {
            pointerRotationDirection = -1;
        }

        // 当角度接近 左右方向时 速度变快
        pointerRotationSpeed = (65 - Mathf.Abs(rotationY)) / 30;

        // Scaled by deltaTime, so the swing rate is frame-rate independent. The peak rate is about
        // 76 degrees per second.
        transform.Rotate(this.transform.up * pointerRotationDirection, pointerRotationSpeed * Time.deltaTime * 35);
    }

    /// <summary>
    /// 根据 角度范围 返回球运动方向数，和完美射门效果控制
    /// </summary>
    /// <param name="angle"></param>
    /// <returns></returns>
    private int GetNum(float angle)
    {
        // 控制 完美射门角度数 宽度
        float perfectScopeWidth = 3f;

        var backGround = GameObject.Find("GameSceneCanvas").transform;

        // 完美射门区间
        if (angle < perfectScopeWidth)
        {


            // 生成一组完美射门动画
         Instantiate((GameObject)Resources.Load("Effect/EffectXuLi")).transform.position = Vector3.zero;
            // 生成一组脱危效果
            var loadEff = Instantiate((GameObject)Resources.Load("Effect/EffectTuoWei"));
            loadEff.transform.SetParent(GameObject.FindGameObjectWithTag("Ball").transform);
            loadEff.transform.localPosition =Vector3.zero;

            GameControllerScript.Instance.attackPerfect += 1;

            switch (GameControllerScript.Instance.attackPerfect)
            {
                case 1:
                     Instantiate(Resources.Load("FootEff/perfect1"), backGround);
                    GameControllerScript.Instance.upGolde = 0.3f;
                    break;
                case 2:
                    // 生成一组完美射门动画
                    Instantiate(Resources.Load("FootEff/perfect2"), backGround);
                    GameControllerScript.Instance.upGolde = 0.6f;
                    break;
                case 3:
                    // 生成一组完美射门动画
                    Instantiate(Resources.Load("FootEff/perfect3"), backGround);
                    GameControllerScript.Instance.upGolde = 0.9f;
                    break;
                case 4:
                    // 生成一组完美射门动画
                    Instantiate(Resources.Load("FootEff/perfect4"), backGround);
                    GameControllerScript.Instance.upGolde = 1.2f;
                    break;
                default:
                    // 生成一组完美射门动画
                    Instantiate(Resources.Load("FootEff/perfect5"), backGround);
                    GameControllerScript.Instance.upGolde = 1.5f;
                    break;

            }
            AudioSourceFootBallScript.musicClip_Action(1);

            return 0;

        }
        // 完美区间角度 +6 为左边正中 
        else if (angle < ( perfectScopeWidth + 6) && angle >= perfectScopeWidth)
        {
            // Any non-perfect shot resets the streak and the bonus.
            GameControllerScript.Instance.attackPerfect = 0;

            GameControllerScript.Instance.upGolde = 0;
            return 1;
        }
        // 完美区间角度 +12 为左边边边
        else if (angle < (perfectScopeWidth + 12) && angle >= (perfectScopeWidth + 6))
        {
            GameControllerScript.Instance.attackPerfect = 0;

            GameControllerScript.Instance.upGolde = 0;
            return 2;
        }
        // 完美区间角度 +18 为右边正中 速度偏右
        else if (angle < (perfectScopeWidth + 18) && angle >= (perfectScopeWidth + 12))
        {
            GameControllerScript.Instance.attackPerfect = 0;

            GameControllerScript.Instance.upGolde = 0;
            return 3;
        }
        // 完美区间角度 +24 为右边边边
        else if (angle < perfectScopeWidth + 24 && angle >= perfectScopeWidth + 18)
        {
            GameControllerScript.Instance.attackPerfect = 0;

            GameControllerScript.Instance.upGolde = 0;
            return 4;
        }
        // 之后不算范围内的 是最左侧最右侧
        else
        {
            GameControllerScript.Instance.attackPerfect = 0;

            GameControllerScript.Instance.upGolde = 0;
            return 5;
        }

    }
}
