/*
 * Implements one TopoART layer as a singly linked list of F2 nodes that learns from
 * complement-coded inputs and links the best and second-best matching nodes by edges. Learn feeds
 * the input to the activation threads, picks the two highest-Choice nodes that pass the match
 * delegate, and then either creates a node or adapts both and joins them. Every tau cycles, nodes
 * for which IsNodeCandidate(phi) holds are unlinked from the list and the thread array, along with
 * their edges. ComputeClusterIDs numbers the edge-connected groups of the remaining nodes, and
 * prediction, Categories and SaveText read the result.
 */
using System.IO;

namespace LibTopoART {
	internal delegate TA_F2_node CreateF2Node(long node_ID, long input_dimension, decimal[] weights);
	internal delegate TA_F2_node LoadF2Node(BinaryReader reader);
	internal delegate bool MatchFunction(TA_F2_node node, decimal rho);
}

namespace LibTopoART {
	using System.Collections.Generic;

	/// <summary>
	/// One TopoART module: a fuzzy ART layer of F2 nodes whose activations are computed by the
	/// activation threads, joined by edges between best and second best matches.
	/// </summary>
	internal class TA_ART : ActivationThreadProvider<decimal, long>, ITopoART_module<decimal, long> {
		/// <summary>
		/// Passed to RunActivationThreads as the choice parameter in both learning and prediction.
		/// </summary>
		private const decimal alpha = 0.001m;
		private long input_length;
		private decimal rho;
		private decimal beta_sbm;
		/// <summary>
		/// Default threshold for IsNodeCandidate; Learn uses it for periodic removal.
		/// </summary>
		private long phi;
		/// <summary>
		/// Removal period in learning cycles, so it must be nonzero for the modulo in Learn.
		/// </summary>
		private long tau;
		private CreateF2Node create_node;
		private MatchFunction match;
		private TA_F2_node first_node;
		private TA_F2_node last_node;
		private TA_F2_node bm_node;
		/// <summary>
		/// Only ever increases, so IDs are not reused after nodes are removed.
		/// </summary>
		private long next_node_ID;
		private long learning_cycles;

		public TA_ART(long input_length, decimal rho, decimal beta_sbm, long phi, long tau, CreateF2Node create_node, MatchFunction match) {
			this.input_length = input_length;
			this.rho = rho;
			this.beta_sbm = beta_sbm;
			this.phi = phi;
			this.tau = tau;
			this.create_node = create_node;
			this.match = match;
			InitThreads();
		}
		~TA_ART() {
			StopThreads();
		}

		internal TA_F2_node FirstNode { get { return first_node; } }
		public long LearningCycles { get { return learning_cycles; } }

		/// <summary>
		/// Complement codes an input vector.
		/// </summary>
		internal static decimal[] ComplementCode(decimal[] input) {
			// Input [0.2, 0.7] becomes [0.2, 0.7, 0.8, 0.3], which is twice the length.
			decimal[] x_F1 = new decimal[2 * input.Length];
			for (long k = 0; k < input.Length; k++) {
				x_F1[k] = input[k];
				x_F1[k + input.Length] = 1 - input[k];
			}
			return x_F1;
		}

		/// <summary>
		/// One learning cycle; returns the best matching node, a new one if no node matches.
		/// </summary>
		internal TA_F2_node Learn(decimal[] input, long[] t_F1) {
			learning_cycles++;
			decimal[] x_F1 = ComplementCode(input);
			RunActivationThreads(alpha, null, x_F1, t_F1);
			TA_F2_node bm = null, sbm = null;
			// Because the comparisons are strict, an earlier node keeps first place on equal
			// Choice, and the tied later node is considered for second best.
			for (TA_F2_node node = first_node; node != null; node = node.next) {
				if (!match(node, rho))
					continue;
				if (bm == null || node.Choice > bm.Choice) {
					sbm = bm;
					bm = node;
				} else if (sbm == null || node.Choice > sbm.Choice) {
					sbm = node;
				}
			}
			if (bm == null) {
				// The new node is built from the complement-coded vector and appended at the tail
				// so that list order follows ID order.
				bm = create_node(next_node_ID++, input_length, x_F1);
				if (last_node == null)
					first_node = bm;
				else
					last_node.next = bm;
				last_node = bm;
				// Threads are picked round-robin by ID, so with four threads node 6 goes to slot
				// 2.
				InsertIntoThreadArray(bm, bm.NodeID % LibTopoART_info.maximum_threads);
			} else {
				bm.Learn(x_F1, t_F1, 1, true);
				if (sbm != null) {
					// The second-best node adapts with rate beta_sbm, and an edge is added once in
					// each direction so both nodes list each other.
					sbm.Learn(x_F1, t_F1, beta_sbm, false);
					if (!bm.HasEdge(sbm.NodeID)) {
						bm.AddEdge(sbm.NodeID);
						sbm.AddEdge(bm.NodeID);
					}
				}
			}
			bm_node = bm;
			// Removal runs after the winner is stored, so the returned node may already be
			// unlinked.
			if (learning_cycles % tau == 0)
				RemoveNodeCandidates(phi);
			return bm;
		}

		public void RemoveNodeCandidates(long phi) {
			HashSet<long> removed = new HashSet<long>();
			TA_F2_node prev = null;
			// prev only advances past nodes that are kept, so after the loop it is the last
			// surviving node, or null if none survive.
			for (TA_F2_node node = first_node; node != null; node = node.next) {
				if (!node.IsNodeCandidate(phi)) {
					prev = node;
					continue;
				}
				removed.Add(node.NodeID);
				if (prev == null)
					first_node = node.next;
				else
					prev.next = node.next;
				RemoveFromThreadArray(node);
			}
			last_node = prev;
			// Survivors drop their edges to removed IDs so that no edge points to a missing node.
			for (TA_F2_node node = first_node; node != null; node = node.next)
				node.RemoveEdges(removed);
		}

		/// <summary>
		/// All clusters are recomputed from scratch. Candidates are left at -1 and are never used
		/// as bridges.
		/// </summary>
		public void ComputeClusterIDs(long phi) {
			Dictionary<long, TA_F2_node> nodes = new Dictionary<long, TA_F2_node>();
			for (TA_F2_node node = first_node; node != null; node = node.next) {
				node.ClusterID = -1;
				if (!node.IsNodeCandidate(phi))
					nodes.Add(node.NodeID, node);
			}
			long cluster_ID = 0;
			Stack<TA_F2_node> open = new Stack<TA_F2_node>();
			for (TA_F2_node node = first_node; node != null; node = node.next) {
				if (node.ClusterID != -1 || !nodes.ContainsKey(node.NodeID))
					continue;
				node.ClusterID = cluster_ID;
				open.Push(node);
				// Depth-first fill: with edges 0–1 and an isolated node 2, nodes 0 and 1 get
				// cluster 0 and node 2 gets cluster 1.
				while (open.Count > 0) {
					open.Pop().GetConnectedNodeIDs(out int _, out long[] neighbour_IDs);
					foreach (long neighbour_ID in neighbour_IDs) {
						if (nodes.TryGetValue(neighbour_ID, out TA_F2_node neighbour) && neighbour.ClusterID == -1) {
							neighbour.ClusterID = cluster_ID;
							open.Push(neighbour);
						}
					}
				}
				cluster_ID++;
			}
		}

		public IF2_node<decimal, long> GetBMNode() {
			return bm_node;
		}

		public F2_output GetBMOutputWithMask(decimal[] input, bool[] mask_vector, long phi) {
			ComputeClusterIDs(phi);
			RunActivationThreads(alpha, mask_vector, ComplementCode(input), ActivationType.Prediction);
			// The winner is chosen by AlternativeChoice among non-candidates; if no node
			// qualifies, NO_PREDICTION is returned with a value of 0.
			bm_node = null;
			for (TA_F2_node node = first_node; node != null; node = node.next)
				if (!node.IsNodeCandidate(phi) && (bm_node == null || node.AlternativeChoice > bm_node.AlternativeChoice))
					bm_node = node;
			if (bm_node == null)
				return new F2_output(F2_output.NO_PREDICTION, F2_output.NO_PREDICTION, F2_output.NO_PREDICTION, 0);
			return new F2_output(bm_node.NodeID, bm_node.ClusterID, bm_node.ClassID, bm_node.AlternativeChoice);
		}

		public List<CategoryInfo> Categories {
			get {
				List<CategoryInfo> categories = new List<CategoryInfo>();
				for (TA_F2_node node = first_node; node != null; node = node.next)
					categories.Add(new CategoryInfo(node.NodeID, node.ClusterID, node.ClassID, node.Activation, node.GetCopyOfSpatialWeights(), node.GetCopyOfTemporalWeights()));
				return categories;
			}
		}

		public void SaveText(TextWriter writer) {
			// Writes one line per node containing the IDs, the Activation value and both weight
			// vectors, then all edges after the nodes.
			foreach (CategoryInfo category in Categories)
				writer.WriteLine(category.node_ID + " " + category.cluster_ID + " " + category.class_ID + " " + category.count + " " + string.Join(" ", category.spatial_weights) + " " + string.Join(" ", category.temporal_weights));
			for (TA_F2_node node = first_node; node != null; node = node.next)
				for (F2_edge edge = node.FirstEdge; edge != null; edge = edge.next)
					edge.SaveText(writer);
		}
	}
}
