using UnityEngine;

/// <summary>
/// The ball's flight toward the target, bent sideways by the direction number.
/// </summary>
public class BallMoveScript : MonoBehaviour
{
    // 方向数 0-5 的横向偏移
    private readonly float[] sideOffsets = { 0, -1, -2, 1, 2, 3 };

    private Vector3 moveDirection;
    private float moveSpeed;
    private bool isMoving;

    public void StarBallMove(Vector3 direction, float speed, int num)
    {
        moveDirection = direction + new Vector3(sideOffsets[num], 0, 0);
        moveSpeed = speed;
        isMoving = true;
    }

    void Update()
    {
        if (isMoving && GameControllerScript.Instance.FootBallMove)
        {
            transform.position += moveDirection * moveSpeed * Time.deltaTime;
        }
    }
}
