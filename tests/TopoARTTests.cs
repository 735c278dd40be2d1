/*
 * Tests a TopoART network and its TA_ART modules on two-element inputs. The first test trains the
 * network on two well-separated point groups. It then checks that each module's best-match output
 * keeps the groups apart, for decimal and byte queries alike. The second test drives lone modules
 * and checks weight averaging, edge-based cluster joining, removal of rarely learnt nodes at cycle
 * tau, and masked best-match queries.
 */
using LibTopoART;
using Xunit;

public class TopoARTTests {
	[Fact]
	public void ClustersTwoGroupsInEveryModule() {
		TopoART topoart = new TopoART(2, 0.9m, 0.6m, 3, 20);
		// Before any learning, every module's best-match output reports no prediction.
		Assert.All(topoart.GetBMOutput(new[] { 0.2m, 0.2m }), o => Assert.Equal(F2_output.NO_PREDICTION, o.cluster_ID));
		topoart.Learn(new[] { 0.5m, 0.1m });
		// module 0's new node is a candidate, so module 1 does not learn
		Assert.Equal(0, topoart.modules[1].LearningCycles);
		// Each repeat feeds two points near (0.2, 0.2) and two near (0.8, 0.8), interleaved, so
		// both groups keep being learnt.
		for (int repeat = 0; repeat < 20; repeat++) {
			topoart.Learn(new[] { 0.18m, 0.2m });
			topoart.Learn(new[] { 0.82m, 0.79m });
			topoart.Learn(new[] { 0.22m, 0.21m });
			topoart.Learn(new[] { 0.78m, 0.81m });
		}
		F2_output[] a1 = topoart.GetBMOutput(new[] { 0.19m, 0.2m }), a2 = topoart.GetBMOutput(new[] { 0.21m, 0.22m });
		F2_output[] b = topoart.GetBMOutput(new[] { 0.8m, 0.8m });
		// 51 and 204 are 0.2 and 0.8 of 255, so the byte queries must land in the same clusters as
		// the decimal ones.
		F2_output[] a_bytes = topoart.GetBMOutput(new byte[] { 51, 51 }), b_bytes = topoart.GetBMOutput(new byte[] { 204, 204 });
		Assert.Equal(2, a1.Length);
		for (int i = 0; i < 2; i++) {
			Assert.NotEqual(F2_output.NO_PREDICTION, a1[i].cluster_ID);
			Assert.Equal(a1[i].cluster_ID, a2[i].cluster_ID);
			Assert.NotEqual(a1[i].cluster_ID, b[i].cluster_ID);
			Assert.Equal(a1[i].cluster_ID, a_bytes[i].cluster_ID);
			Assert.Equal(b[i].cluster_ID, b_bytes[i].cluster_ID);
		}
	}

	/// <summary>
	/// The node factory ignores d and passes -1 to FTA_F2_node, and a node is accepted when its
	/// Match reaches the threshold handed to the predicate.
	/// </summary>
	static TA_ART Module(decimal rho, long phi, long tau) {
		return new TA_ART(2, rho, 0.5m, phi, tau, (ID, d, w) => new FTA_F2_node(ID, -1, w), (node, r) => node.Match >= r);
	}

	[Fact]
	public void ModuleRemovesCandidatesJoinsBySbmEdgesAndMasks() {
		TA_ART module = Module(0.9m, 3, 6);
		module.Learn(new[] { 0.2m, 0.5m }, null);
		module.Learn(new[] { 0.45m, 0.5m }, null);
		// The two nodes lie 0.25 apart in the first element and have no edge yet, so they fall
		// into different clusters.
		module.ComputeClusterIDs(1);
		Assert.NotEqual(module.FirstNode.ClusterID, module.FirstNode.next.ClusterID);
		// matches both nodes: node 0 is the best match, node 1 the second best, and they get an edge
		module.Learn(new[] { 0.32m, 0.5m }, null);
		Assert.Equal(0.385m, module.FirstNode.next.GetCopyOfSpatialWeights()[0]); // 0.5 * 0.32 + 0.5 * 0.45
		module.ComputeClusterIDs(1);
		Assert.Equal(module.FirstNode.ClusterID, module.FirstNode.next.ClusterID);
		// Three learns above plus these three make six cycles.
		for (int i = 0; i < 3; i++)
			module.Learn(new[] { 0.2m, 0.5m }, null);
		// cycle 6 = tau: node 1 was learnt once, fewer than phi times, and goes with its edge
		Assert.Null(module.FirstNode.next);
		module.FirstNode.GetConnectedNodeIDs(out int size, out long[] _);
		Assert.Equal(0, size);
		// With node 1 gone, the point at node 0 belongs to cluster 0.
		Assert.Equal(0, module.GetBMOutputWithMask(new[] { 0.2m, 0.5m }, null, 3).cluster_ID);

		module = Module(0.9m, 1, 100);
		module.Learn(new[] { 0.2m, 0.2m }, null);
		module.Learn(new[] { 0.8m, 0.8m }, null);
		// Keeping only the first element, 0.2 matches node 0; keeping only the second, 0.8 matches
		// node 1.
		Assert.Equal(0, module.GetBMOutputWithMask(new[] { 0.2m, 0.8m }, new[] { true, false }, 1).node_ID);
		Assert.Equal(1, module.GetBMOutputWithMask(new[] { 0.2m, 0.8m }, new[] { false, true }, 1).node_ID);
	}
}
