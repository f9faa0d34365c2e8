/*
 * Moves two cloud objects toward fixed finish points in endless linear loops, and switches them to
 * faster durations once the Timer's speedupFlag turns on. Start finds the clouds by name and
 * starts the normal loops. Update applies the faster loops through ChangeCloud on the first frame
 * the timer flag is set. The private speedUpFlag limits this switch to once, until
 * InitializeMoveCloud re-arms it, returns both clouds to x 14 below their rows and restarts the
 * normal loops.
 */
using UnityEngine;
using DG.Tweening;

public class Cloud : MonoBehaviour
{
    public GameObject cloud0GameObject;
    public GameObject cloud1GameObject;
    public Timer timerScript;
    public float cloud0MoveTime;
    public float cloud1MoveTime;
    public float cloud0SpeepUpMoveTime;
    public float cloud1SpeepUpMoveTime;
    public float cloud0Y;
    public float cloud1Y;

    public float cloud0FinishXLocale;
    public float cloud1FinishXLocale;

    /// <summary>
    /// True while the speed-up is still pending. Update clears it so ChangeCloud runs only once per
    /// round.
    /// </summary>
    private bool speedUpFlag = true;

    private void Start()
    {
        cloud0GameObject = GameObject.Find("Cloud0");
        cloud1GameObject = GameObject.Find("Cloud1");

        MoveCloud(cloud0GameObject, cloud0FinishXLocale, cloud0Y, cloud0MoveTime);
        MoveCloud(cloud1GameObject, cloud1FinishXLocale, cloud1Y, cloud1MoveTime);
    }

    private void Update()
    {
        if (!timerScript.speedupFlag || !speedUpFlag)
            return;
        speedUpFlag = false;
        ChangeCloud(cloud0GameObject, cloud0FinishXLocale, cloud0Y, cloud0SpeepUpMoveTime);
        ChangeCloud(cloud1GameObject, cloud1FinishXLocale, cloud1Y, cloud1SpeepUpMoveTime);
    }

    public void InitializeMoveCloud()
    {
        speedUpFlag = true;
        cloud0GameObject.transform.DOKill();
        cloud1GameObject.transform.DOKill();
        // Kills the old tweens first, so the new start position is not overwritten by a tween that
        // is still running.
        cloud0GameObject.transform.localPosition = new Vector3(14, cloud0Y - 70, 0);
        cloud1GameObject.transform.localPosition = new Vector3(14, cloud1Y - 40, 0);
        MoveCloud(cloud0GameObject, cloud0FinishXLocale, cloud0Y, cloud0MoveTime);
        MoveCloud(cloud1GameObject, cloud1FinishXLocale, cloud1Y, cloud1MoveTime);
    }

    //---------Private function--------//

    private void MoveCloud(GameObject cloudGameObject, float x, float y, float time)
    {
        cloudGameObject.transform.DOMove(new Vector3(x, y, 0), time).SetEase(Ease.Linear).SetLoops(-1, LoopType.Restart);
    }

    /// <summary>
    /// The first fast leg starts from wherever the cloud currently is. When it finishes, the cloud
    /// jumps to x 14, and the same move then loops forever from there.
    /// </summary>
    private void ChangeCloud(GameObject cloudGameObject, float x, float y, float time)
    {
        cloudGameObject.transform.DOPause();
        cloudGameObject.transform.DOKill();
        cloudGameObject.transform.DOMove(new Vector3(x, y, 0), time).SetEase(Ease.Linear).OnComplete(() => {
            cloudGameObject.transform.DOKill();
            // Compares y with cloud0Y to tell the two clouds apart. Cloud 0 restarts 80 below its
            // row and cloud 1 restarts 30 below its row.
            if (cloud0Y == y)
                cloudGameObject.transform.localPosition = new Vector3(14, cloud0Y - 80, 0);
            else
                cloudGameObject.transform.localPosition = new Vector3(14, cloud1Y - 30, 0);
            cloudGameObject.transform.DOMove(new Vector3(x, y, 0), time).SetEase(Ease.Linear).SetLoops(-1, LoopType.Restart);
        });
    }
}
