/*
 * Finds single-source shortest paths over an adjacency matrix in which MaxInt marks a missing
 * edge. Execute fills distance and predecessor arrays. ParsePath then walks the predecessor array
 * backwards from a target to build the route as indices and as a text trace.
 */
using UnityEngine;

public class Dijkstra
{
	/// <summary>
	/// The MaxInt.
	/// 无边的权重
	/// </summary>
    public static int MaxInt = 999999;

	
	/// <summary>
	/// Execute the specified n, v, c, dist and prev.
	/// n 数据元素个数
	/// V 起点
	/// c 图的权重 MaxInt 代表没有路线
	/// dist 起点到其他各顶点当前的最短距离
	/// prev 相应顶点的前一顶点
	/// </summary>
    public static void Execute(int n, int v, int[,] c, out int[] dist, out int[] prev)
    {
        // The temporary arrays are assigned to the out parameters only at the end, so the caller
        // receives complete results.
        int[] prevTemp = new int[n];
        int[] distTemp = new int[n];
		bool[] isVisit = new bool[n];
        for (int i = 0; i < n; i++)
        {
            distTemp[i] = c[v, i];
            isVisit[i] = false;
            // A vertex with no direct edge from the start gets predecessor -1; any other vertex
            // starts with the source as its predecessor.
            if (distTemp[i] == MaxInt)
            {
                prevTemp[i] = -1;
            }
            else
            {
                prevTemp[i] = v;
            }
        }
        // The source's distance is forced to 0 after the copy, whatever the diagonal weight c[v,
        // v] holds.
        distTemp[v] = 0;
        isVisit[v] = true;

        // Each of the n-1 passes settles one more vertex, so every vertex other than the source is
        // picked once.
        for (int i = 1; i < n; i++)
        {
            //假设顶点序号小的边，权值最小
            int min = MaxInt;
            int x = v;
            // Strict less-than means that among equal distances the lowest index wins, and
            // vertices still at MaxInt are never chosen.
            for (int j = 0; j < n; j++)
            {
                if (!isVisit[j])
                {
                    if (distTemp[j] < min)
                    {
                        x = j;
                        min = distTemp[j];
                    }
                }
            }

            isVisit[x] = true;

            for (int k = 0; k < n; k++)
            {
                if (!isVisit[k])
                {
                    // Missing edges are skipped, so MaxInt is never added to a distance.
                    if (c[x, k] < MaxInt)
                    {
                        int num = distTemp[x] + c[x, k];
                        if (num < distTemp[k])
                        {
                            distTemp[k] = num;
                            prevTemp[k] = x;
                        }
                    }
                }
            }
        }
        dist = distTemp;
        prev = prevTemp;
    }

    /// <summary>
    /// Example: with prev from a graph where 0 to 2 costs 1 and 2 to 1 costs 2, the call
    /// ParsePath(prev, 0, 1) collects [1, 2], adds 0, and returns "0--&gt;2--&gt;1" with pathPoint
    /// [0, 2, 1]. If the walk reaches -1 instead, the text stays "No build path" and pathPoint is
    /// left zero-filled.
    /// </summary>
    public static string ParsePath(int[] prev, int v, int u,
        out int[] pathPoint)
    {
        string path = "No build path";
        int count = 0;
        System.Collections.Generic.List<int> prevList =
            new System.Collections.Generic.List<int>();
        prevList.Add(u);
        count++;
        int index = prev[u];
        while (index != v && index != -1)
        {
            prevList.Add(index);
            index = prev[index];
            count++;
        }
        int[] tempUpdatePoint = new int[count + 1];
        int j = 0;
        if (index != -1)
        {
            prevList.Add(v);
            path = string.Empty;
            // prevList runs from the target back to the source, so reading it from the highest
            // index down gives the order from the source.
            for (int i = count; i > 0; i--)
            {
                tempUpdatePoint[j] = prevList[i];
                j++;
                path = path + prevList[i].ToString() + "-->";
            }
            tempUpdatePoint[tempUpdatePoint.Length - 1] = prevList[0];
            path += prevList[0].ToString();
        }
        pathPoint = tempUpdatePoint;
        return path;
    }
}
