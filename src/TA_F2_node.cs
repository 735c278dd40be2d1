namespace LibTopoART {
	using System.Collections.Generic;

	/// <summary>
	/// An F2 node of a TopoART module: weights, instance count, edges to its neighbours and the
	/// links of the module's node list and of its activation thread.
	/// </summary>
	internal abstract class TA_F2_node : IF2_node_threading<decimal, long> {
		protected long node_ID;
		protected long class_ID;
		protected long cluster_ID = -1;
		/// <summary>
		/// Number of instances learnt, 1 at creation.
		/// </summary>
		protected long activation = 1;
		protected decimal[] weights;
		/// <summary>
		/// Head of the list of edges to the neighbours, chained through F2_edge.next.
		/// </summary>
		protected F2_edge edges;
		/// <summary>
		/// Next node in the module's node list.
		/// </summary>
		public TA_F2_node next;
		protected decimal choice;
		protected decimal match;
		protected decimal alternative_choice;

		protected TA_F2_node(long node_ID, long class_ID, decimal[] weights) {
			this.node_ID = node_ID;
			this.class_ID = class_ID;
			this.weights = (decimal[])weights.Clone();
		}

		public long NodeID { get { return node_ID; } }
		public long ClassID { get { return class_ID; } }
		public long ClusterID {
			get { return cluster_ID; }
			set { cluster_ID = value; }
		}
		public long Activation { get { return activation; } }
		public IF2_node<decimal, long> Next { get { return next; } }
		public decimal Choice { get { return choice; } }
		public decimal Match { get { return match; } }
		public decimal AlternativeChoice { get { return alternative_choice; } }

		public IF2_node_threading<decimal, long> ThreadNext { get; set; }
		public IF2_node_threading<decimal, long> ThreadPrev { get; set; }
		public long ThreadId { get; set; }

		public abstract void ComputeAlternativeChoiceFunction(decimal[] x_F1, bool[] mask_vector);
		public abstract void ComputeChoiceAndMatchFunction(decimal[] x_F1, long[] t_F1, bool[] mask_vector, decimal alpha);
		/// <summary>
		/// Adapts the weights towards x_F1 with learning rate beta; a best match counts one more
		/// instance.
		/// </summary>
		public abstract void Learn(decimal[] x_F1, long[] t_F1, decimal beta, bool best_match);

		public bool IsNodeCandidate(long phi) {
			return activation < phi;
		}

		public bool HasEdge(long neighbour_ID) {
			for (F2_edge edge = edges; edge != null; edge = edge.next)
				if (edge.end == neighbour_ID)
					return true;
			return false;
		}
		public void AddEdge(long neighbour_ID) {
			F2_edge edge = new F2_edge(node_ID, neighbour_ID);
			edge.next = edges;
			edges = edge;
		}
		/// <summary>
		/// Removes the edges to the given nodes.
		/// </summary>
		public void RemoveEdges(HashSet<long> neighbour_IDs) {
			F2_edge prev = null;
			for (F2_edge edge = edges; edge != null; edge = edge.next) {
				if (!neighbour_IDs.Contains(edge.end))
					prev = edge;
				else if (prev == null)
					edges = edge.next;
				else
					prev.next = edge.next;
			}
		}
		public F2_edge FirstEdge { get { return edges; } }

		public void GetConnectedNodeIDs(out int size, out long[] connected_node_IDs) {
			List<long> IDs = new List<long>();
			for (F2_edge edge = edges; edge != null; edge = edge.next)
				IDs.Add(edge.end);
			size = IDs.Count;
			connected_node_IDs = IDs.ToArray();
		}

		public decimal[] GetCopyOfSpatialWeights() {
			return (decimal[])weights.Clone();
		}
		public virtual decimal[] GetCopyOfTemporalWeights() {
			return new decimal[0];
		}
	}
}
