/*
 * Base behaviour for network callers: subclasses override the empty hooks for a response stream,
 * timeout, failure message or exception, then call DealFinish to end the wait.
 */
using UnityEngine;

public class MNetBehaviour:MBaseBehaviour 
{
    public delegate void DealDelegate(object obj);
    public event MNetBehaviour.DealDelegate DealEvent;


    public virtual void DealStream(MBinaryReader br)
    {
    }

    public virtual void TimeOut()
    {
    }

    public virtual void NetFail(string msg)
    {
    }

    public virtual void NetError(System.Exception e)
    {
    }

    public void DealFinish(MBinaryReader br)
    {
        // The reader is closed before the wait bar is hidden; the overload without a reader only
        // hides the bar.
        br.Close();
        UIFactory.Instance.HiddenWaitBar();
    }

    public void DealFinish()
    {
        UIFactory.Instance.HiddenWaitBar();
    }
}
