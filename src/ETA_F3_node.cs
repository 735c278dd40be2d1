namespace LibTopoART {
    /// <summary>
    /// An F3 node in an extended topoART net.
    /// </summary>
    internal class ETA_F3_node {
        /// <summary>
        /// Marks activation and cluster ID when no best matching F2 node exists.
        /// </summary>
        private const long UNDEFINED = -1;
        /// <summary>
        /// The activation of this node. The activation is given by the number of instances
        /// that had been assigned to the best matching F2 node at the time of its creation.
        /// </summary>
        protected long activation;
        /// <summary>
        /// A number for the cluster of this node.
        /// </summary>
        protected long cluster_ID;
        /// <summary>
        /// The best matching F2 node.
        /// </summary>
        protected FTA_F2_node best_matching_F2_node;
        /// <summary>
        /// Pointer to the next node in the set of F3 nodes. Used for linked list.
        /// </summary>
        public ETA_F3_node next;
        /// <summary>
        /// The activation of this node. The activation is the parent's number of instances
        /// at time of creation.
        /// </summary>
        public long Activation {
            get { return activation; }
        }
        /// <summary>
        /// The best matching F2 node.
        /// </summary>
        public ETA_F2_node BestMatchingF2Node {
            // The cast throws InvalidCastException if the stored node is an FTA_F2_node that is
            // not an ETA_F2_node, and yields null when the node was created without one.
            get { return (ETA_F2_node)best_matching_F2_node; }
        }
        /// <summary>
        /// A number for the cluster of this node.
        /// </summary>
        public long ClusterId {
            get { return cluster_ID; }
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="bm_node">The best matching node.</param>
        public ETA_F3_node(FTA_F2_node bm_node) {
            if (bm_node != null) {
                // Both values are copied once here, so later changes to the F2 node are not
                // reflected in this node.
                activation = bm_node.Activation;
                cluster_ID = bm_node.ClusterID;
            } else {
                // With no best matching node, both fields are set to UNDEFINED rather than left at
                // zero.
                activation = UNDEFINED;
                cluster_ID = UNDEFINED;
            }
            best_matching_F2_node = bm_node;
        }
    }
}
