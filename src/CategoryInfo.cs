/*
 * Holds one F2 node's IDs, instance count, and spatial and temporal weights; the fields are
 * readonly, but the constructor keeps the caller's arrays, so their elements can still change.
 */
namespace LibTopoART {
	/// <summary>
	/// A snapshot of one F2 node.
	/// </summary>
	internal class CategoryInfo {
		public readonly long node_ID;
		public readonly long cluster_ID;
		public readonly long class_ID;
		public readonly long count;
		public readonly decimal[] spatial_weights;
		public readonly decimal[] temporal_weights;

		public CategoryInfo(long node_ID, long cluster_ID, long class_ID, long count, decimal[] spatial_weights, decimal[] temporal_weights) {
			this.node_ID = node_ID;
			this.cluster_ID = cluster_ID;
			this.class_ID = class_ID;
			this.count = count;
			this.spatial_weights = spatial_weights;
			this.temporal_weights = temporal_weights;
		}
	}
}
