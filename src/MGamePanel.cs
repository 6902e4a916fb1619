/*
 * Holds the task tracker and refreshes it, clearing its last NPC id first.
 */
using UnityEngine;

public class MGamePanel : MonoBehaviour
{

    /// <summary>
    /// 任务追踪
    /// </summary>
    public TaskTrack taskTrack;


    public void UpdateTaskTrack()
    {
        MDebug.Log("Update Task");
        taskTrack.LastNpcID = 0;
        taskTrack.UpdateStatus();
    }
}
