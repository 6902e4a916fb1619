/*
 * Checks Dijkstra.Execute on a five-node cost matrix: distances, the path read back from the
 * predecessors by ParsePath, and an unreachable node.
 */
using Xunit;

public class DijkstraTests
{
    const int X = 999999; // Dijkstra.MaxInt: no edge

    [Fact]
    public void ShortestPathsGoRoundTheLongEdgeAndAnUnreachableNodeHasNoPath()
    {
        int[,] c =
        {
            { 0, 4, 1, X, X },
            { X, 0, X, 1, X },
            { X, 2, 0, 5, X },
            { X, X, X, 0, X },
            { X, X, X, X, 0 },
        };
        Dijkstra.Execute(5, 0, c, out int[] dist, out int[] prev);

        // Node 1 costs 3 by way of node 2 (1 + 2), beating the direct 4, and node 3 costs 3 + 1.
        Assert.Equal(new[] { 0, 3, 1, 4, X }, dist);
        Assert.Equal("0-->2-->1-->3", Dijkstra.ParsePath(prev, 0, 3, out int[] points));
        Assert.Equal(new[] { 0, 2, 1, 3 }, points);
        Assert.Equal("No build path", Dijkstra.ParsePath(prev, 0, 4, out _));
    }
}
