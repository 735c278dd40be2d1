namespace LibTopoART {
	/// <summary>
	/// A fuzzy ART F2 node that also keeps the time of its creation and the last time it was the
	/// best match.
	/// </summary>
	internal class ETA_F2_node : FTA_F2_node {
		/// <summary>
		/// [time of creation, last time as best match]
		/// </summary>
		protected long[] temporal_weights;

		public ETA_F2_node(long node_ID, long class_ID, decimal[] weights, long time) : base(node_ID, class_ID, weights) {
			temporal_weights = new long[] { time, time };
		}

		public override void Learn(decimal[] x_F1, long[] t_F1, decimal beta, bool best_match) {
			base.Learn(x_F1, t_F1, beta, best_match);
			if (best_match)
				temporal_weights[1] = t_F1[0];
		}

		public override decimal[] GetCopyOfTemporalWeights() {
			return new decimal[] { temporal_weights[0], temporal_weights[1] };
		}
	}
}
