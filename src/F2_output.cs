namespace LibTopoART {
	/// <summary>
	/// The best matching F2 node of one module for an input.
	/// </summary>
	public readonly struct F2_output {
		/// <summary>
		/// Marks the IDs of a module that has no usable node.
		/// </summary>
		public const long NO_PREDICTION = -1;
		public readonly long node_ID;
		public readonly long cluster_ID;
		public readonly long class_ID;
		public readonly decimal activation;

		public F2_output(long node_ID, long cluster_ID, long class_ID, decimal activation) {
			this.node_ID = node_ID;
			this.cluster_ID = cluster_ID;
			this.class_ID = class_ID;
			this.activation = activation;
		}
	}
}
