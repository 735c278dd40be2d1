namespace LibTopoART {
	using System;

	/// <summary>
	/// Incremental topological clustering with a stack of TopoART modules of rising vigilance.
	/// </summary>
	public class TopoART : IDecimalAccess_TopoART, IByteAccess_TopoART {
		internal TA_ART[] modules;
		protected long phi;
		/// <summary>
		/// Time vector handed to the modules while learning; null unless a variant uses time.
		/// </summary>
		internal long[] t_F1 = null;

		public TopoART(long input_length, decimal rho_a, decimal beta_sbm, long phi, long tau, long number_of_modules = 2) {
			this.phi = phi;
			modules = new TA_ART[number_of_modules];
			decimal rho = rho_a;
			for (long i = 0; i < number_of_modules; i++) {
				modules[i] = new TA_ART(input_length, rho, beta_sbm, phi, tau, CreateNode, Match);
				rho = (rho + 1) / 2;
			}
		}

		/// <summary>
		/// Node factory of the modules.
		/// </summary>
		internal virtual TA_F2_node CreateNode(long node_ID, long input_dimension, decimal[] weights) {
			return new FTA_F2_node(node_ID, -1, weights);
		}
		/// <summary>
		/// Match function of the modules.
		/// </summary>
		internal virtual bool Match(TA_F2_node node, decimal rho) {
			return node.Match >= rho;
		}

		/// <summary>
		/// Module 0 learns the input; each next module learns it while the previous one's best
		/// match is no node candidate.
		/// </summary>
		public virtual void Learn(decimal[] input) {
			for (long i = 0; i < modules.Length; i++)
				if (modules[i].Learn(input, t_F1).IsNodeCandidate(phi))
					break;
		}
		public void Learn(byte[] input) {
			Learn(ToDecimal(input));
		}

		public F2_output[] GetBMOutput(decimal[] input) {
			return GetBMOutput(input, null);
		}
		public F2_output[] GetBMOutput(decimal[] input, bool[] mask_vector) {
			F2_output[] outputs = new F2_output[modules.Length];
			for (long i = 0; i < modules.Length; i++)
				outputs[i] = modules[i].GetBMOutputWithMask(input, mask_vector, phi);
			return outputs;
		}
		public F2_output[] GetBMOutput(byte[] input) {
			return GetBMOutput(ToDecimal(input), null);
		}
		public F2_output[] GetBMOutput(byte[] input, bool[] mask_vector) {
			return GetBMOutput(ToDecimal(input), mask_vector);
		}

		internal static decimal[] ToDecimal(byte[] values) {
			return Array.ConvertAll(values, b => b / 255m);
		}
		/// <summary>
		/// Rounds values of 0..1 to 0..255; NO_PREDICTION (-1) becomes 0.
		/// </summary>
		internal static byte[] ToByte(decimal[] values) {
			return Array.ConvertAll(values, d => d < 0 ? (byte)0 : (byte)Math.Round(d * 255m));
		}
		/// <summary>
		/// The middle of a node's box.
		/// </summary>
		internal static decimal[] Center(IF2_node<decimal, long> node) {
			decimal[] w = node.GetCopyOfSpatialWeights();
			decimal[] center = new decimal[w.Length / 2];
			for (long k = 0; k < center.Length; k++)
				center[k] = (w[k] + 1 - w[k + center.Length]) / 2;
			return center;
		}
	}
}
