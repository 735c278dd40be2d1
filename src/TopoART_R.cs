/*
 * Joins i_vec and d_vec into one input for learning; for prediction, it matches on the i_vec part
 * alone and reads d_vec from the center of the best node's box.
 */
namespace LibTopoART {
	using System;

	/// <summary>
	/// Incremental regression: a TopoART network that learns [i_vec, d_vec] and predicts d_vec from
	/// the i_vec part alone.
	/// </summary>
	public class TopoART_R : TopoART, IDecimalAccess_TopoART_R, IByteAccess_TopoART_R {
		private long i_vec_length;
		private long d_vec_length;

		public TopoART_R(long i_vec_length, long d_vec_length, decimal rho_a, decimal beta_sbm, long phi, long tau, long number_of_modules = 2)
			: base(i_vec_length + d_vec_length, rho_a, beta_sbm, phi, tau, number_of_modules) {
			this.i_vec_length = i_vec_length;
			this.d_vec_length = d_vec_length;
		}

		public void Learn(decimal[] i_vec, decimal[] d_vec) {
			decimal[] input = new decimal[i_vec_length + d_vec_length];
			i_vec.CopyTo(input, 0);
			d_vec.CopyTo(input, i_vec_length);
			Learn(input);
		}
		public void Learn(byte[] i_vec, byte[] d_vec) {
			Learn(ToDecimal(i_vec), ToDecimal(d_vec));
		}

		/// <summary>
		/// Asks the modules from the last to the first with the d_vec part masked out; the first
		/// best match gives its center.
		/// </summary>
		public TopoART_R_Prediction<decimal> Predict(decimal[] i_vec, bool[] m_i_vec, long nu = 10) {
			decimal[] input = new decimal[i_vec_length + d_vec_length];
			// The d_vec part of the mask stays false and its input stays zero, so it never affects
			// the match.
			bool[] mask_vector = new bool[i_vec_length + d_vec_length];
			i_vec.CopyTo(input, 0);
			for (long k = 0; k < i_vec_length; k++)
				mask_vector[k] = m_i_vec == null || m_i_vec[k];
			decimal[] center = null;
			// Stops at the highest module whose best match is not NO_PREDICTION and takes the
			// center of that module's GetBMNode.
			for (long i = modules.Length - 1; i >= 0 && center == null; i--)
				if (modules[i].GetBMOutputWithMask(input, mask_vector, nu).node_ID != F2_output.NO_PREDICTION)
					center = Center(modules[i].GetBMNode());
			if (center == null) {
				center = new decimal[i_vec_length + d_vec_length];
				// If no module answers, every value is -1, which ToByte turns into 0.
				Array.Fill(center, F2_output.NO_PREDICTION);
			}
			// For example, with one input and one output, a box with x in [0.5, 0.6] and d in
			// [0.25, 0.36] gives center (0.55, 0.305), split into i_vec (0.55) and d_vec (0.305).
			return new TopoART_R_Prediction<decimal>(center[..(int)i_vec_length], center[(int)i_vec_length..]);
		}
		public decimal[] Predict(decimal[] i_vec, long nu = 10) {
			return Predict(i_vec, null, nu).d_vec_prediction;
		}
		public TopoART_R_Prediction<byte> Predict(byte[] i_vec, bool[] m_i_vec, long nu = 10) {
			TopoART_R_Prediction<decimal> prediction = Predict(ToDecimal(i_vec), m_i_vec, nu);
			return new TopoART_R_Prediction<byte>(ToByte(prediction.i_vec_prediction), ToByte(prediction.d_vec_prediction));
		}
		public byte[] Predict(byte[] i_vec, long nu = 10) {
			return Predict(i_vec, null, nu).d_vec_prediction;
		}
	}
}
