/*
 * Shows Unity Profiler memory figures on the labels every 31st LateUpdate. Each value is divided
 * by 1024 using integer division, so it appears as whole kilobytes rounded down.
 */
using UnityEngine;

public class MUIMonitor : MonoBehaviour
{
	public UILabel[] lable;
	
	public int count = 0;
	private void Start()
	{
		
	}
	
	private void LateUpdate()
	{
		// The post-increment compares the old value. count runs 0 to 30 over 31 calls, then the
		// 31st call passes the test and resets it. lable needs six entries, or seven when
		// UIFactory exists.
		if(count++>=30)
		{
			count = 0;
			
			lable[0].text ="TotalAllocatedMem:" + (Profiler.GetTotalAllocatedMemory()/1024).ToString();
			lable[1].text ="TotalReservedMem:" + (Profiler.GetTotalReservedMemory()/1024).ToString();
			lable[2].text = "TotalUnusedReservedMem:" + (Profiler.GetTotalUnusedReservedMemory()/1024).ToString();
			lable[3].text = "HeapSize:" + (Profiler.usedHeapSize/1024).ToString();
			lable[4].text = "MonoHeapSize:" + (Profiler.GetMonoHeapSize() / 1024).ToString();
			lable[5].text = "MonoUsedSize:" + (Profiler.GetMonoUsedSize()/1024).ToString();
			
            if (UIFactory.Instance != null)
            {
	            lable[6].text="UIFacoty:" + (Profiler.GetRuntimeMemorySize(UIFactory.Instance.gameObject)/1024).ToString();
            }
		}
	}
}
