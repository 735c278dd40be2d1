/*
 * Computes fuzzy ART choice, match and alternative choice for one node from sums over
 * complement-coded pairs, and shrinks the node's box towards each learnt input.
 */
namespace LibTopoART {
	using System;

	/// <summary>
	/// An F2 node with fuzzy ART choice, match and learning functions on complement coded input.
	/// </summary>
	internal class FTA_F2_node : TA_F2_node {
		public FTA_F2_node(long node_ID, long class_ID, decimal[] weights) : base(node_ID, class_ID, weights) {
		}

		/// <summary>
		/// Sums |x^w|, |w| and |x| over the unmasked elements.
		/// </summary>
		private void Sums(decimal[] x_F1, bool[] mask_vector, out decimal x_and_w, out decimal w, out decimal x) {
			// The first d weights and inputs pair with the d complement values that follow them.
			long d = weights.Length / 2;
			x_and_w = 0;
			w = 0;
			x = 0;
			for (long k = 0; k < d; k++) {
				if (mask_vector != null && !mask_vector[k])
					continue;
				x_and_w += Math.Min(x_F1[k], weights[k]) + Math.Min(x_F1[k + d], weights[k + d]);
				w += weights[k] + weights[k + d];
				// Each complement-coded pair sums to 1, so |x| is the number of unmasked
				// dimensions; masking all of them makes it 0, and the decimal divisions below then
				// throw DivideByZeroException.
				x += 1;
			}
		}

		public override void ComputeChoiceAndMatchFunction(decimal[] x_F1, long[] t_F1, bool[] mask_vector, decimal alpha) {
			Sums(x_F1, mask_vector, out decimal x_and_w, out decimal w, out decimal x);
			choice = x_and_w / (alpha + w);
			match = x_and_w / x;
		}

		public override void ComputeAlternativeChoiceFunction(decimal[] x_F1, bool[] mask_vector) {
			Sums(x_F1, mask_vector, out decimal x_and_w, out decimal w, out decimal x);
			// Gives 1 inside the box: for w = (0.2, 0.7), the box [0.2, 0.3], x = 0.25 gives 1 -
			// (0.9 - 0.9) / 1 = 1, and x = 0.5 gives 1 - (0.9 - 0.7) / 1 = 0.8.
			alternative_choice = 1 - (w - x_and_w) / x;
		}

		public override void Learn(decimal[] x_F1, long[] t_F1, decimal beta, bool best_match) {
			for (long i = 0; i < weights.Length; i++)
				weights[i] = beta * Math.Min(x_F1[i], weights[i]) + (1 - beta) * weights[i];
			if (best_match)
				activation++;
		}
	}
}
