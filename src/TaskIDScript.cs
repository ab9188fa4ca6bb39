using UnityEngine;

/// <summary>
/// The daily task's id on its item.
/// </summary>
public class TaskIDScript : MonoBehaviour
{
    public int ID;
}
