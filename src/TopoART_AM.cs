/*
 * Learns each key pair as one joined input and recalls the missing key by masking out its part, so
 * only the given key decides the activation. BeginRecall ranks the non-candidate nodes of the
 * queried modules by alternative choice and keeps the best module's ranking. RecallStep then hands
 * out, in that order, the other key's part of each node's box center until EndRecall or a new
 * BeginRecall.
 */
namespace LibTopoART {
	using System.Collections.Generic;
	using System.Linq;

	/// <summary>
	/// Associative memory: a TopoART network that learns key pairs [key_1, key_2] and recalls one
	/// key from the other through an F3 layer of one neuron per non-candidate node.
	/// </summary>
	public class TopoART_AM : TopoART, IDecimalAccess_TopoART_AM, IByteAccess_TopoART_AM, IDecimalAccess_Associative_recall, IByteAccess_Associative_recall {
		private long key_1_length;
		private long key_2_length;
		private decimal F3_recall_threshold;
		/// <summary>
		/// F3 neurons of the current recall, ranked from the highest activation, with the recalled
		/// key of each; null outside a recall.
		/// </summary>
		private List<(decimal activation, decimal[] key)> recall;
		private int recall_position;

		public TopoART_AM(long key_1_length, long key_2_length, decimal rho_a, decimal beta_sbm, long phi, long tau, decimal F3_recall_threshold, long number_of_modules = 3)
			: base(key_1_length + key_2_length, rho_a, beta_sbm, phi, tau, number_of_modules) {
			this.key_1_length = key_1_length;
			this.key_2_length = key_2_length;
			this.F3_recall_threshold = F3_recall_threshold;
		}

		/// <summary>
		/// Key 1 fills indices 0 to key_1_length - 1 and key 2 fills the rest; both keys must have
		/// the lengths given to the constructor.
		/// </summary>
		private decimal[] Join(decimal[] key_1_vec, decimal[] key_2_vec) {
			decimal[] input = new decimal[key_1_length + key_2_length];
			key_1_vec.CopyTo(input, 0);
			key_2_vec.CopyTo(input, key_1_length);
			return input;
		}

		public void Learn(decimal[] key_1_vec, decimal[] key_2_vec) {
			Learn(Join(key_1_vec, key_2_vec));
		}
		public void Learn(byte[] key_1_vec, byte[] key_2_vec) {
			Learn(ToDecimal(key_1_vec), ToDecimal(key_2_vec));
		}
		public F2_output[] GetBMOutput(decimal[] key_1_vec, decimal[] key_2_vec) {
			return GetBMOutput(Join(key_1_vec, key_2_vec));
		}
		public F2_output[] GetBMOutput(byte[] key_1_vec, byte[] key_2_vec) {
			return GetBMOutput(ToDecimal(key_1_vec), ToDecimal(key_2_vec));
		}

		public long BeginRecallKey1(decimal[] key_2_vec, long module_index = -1) {
			// The unknown key 1 part is zero-filled; the mask built in BeginRecall hides it.
			return BeginRecall(Join(new decimal[key_1_length], key_2_vec), false, module_index);
		}
		public long BeginRecallKey2(decimal[] key_1_vec, long module_index = -1) {
			return BeginRecall(Join(key_1_vec, new decimal[key_2_length]), true, module_index);
		}
		public long BeginRecallKey1(byte[] key_2_vec, long module_index = -1) {
			return BeginRecallKey1(ToDecimal(key_2_vec), module_index);
		}
		public long BeginRecallKey2(byte[] key_1_vec, long module_index = -1) {
			return BeginRecallKey2(ToDecimal(key_1_vec), module_index);
		}

		/// <summary>
		/// Ranks the F3 neurons of the queried modules for the given key and keeps the ranking of
		/// the module with the highest F3 activation.
		/// </summary>
		private long BeginRecall(decimal[] input, bool key_1_given, long module_index) {
			recall = null;
			bool[] mask_vector = new bool[input.Length];
			for (long k = 0; k < input.Length; k++)
				mask_vector[k] = (k < key_1_length) == key_1_given;
			// module_index counts from 1, and -1 asks all modules; for example, 2 queries only
			// modules[1], while 0 or a number above the module count returns -1.
			long first = module_index == -1 ? 0 : module_index - 1;
			long last = module_index == -1 ? modules.Length - 1 : module_index - 1;
			if (first < 0 || last >= modules.Length)
				return -1;
			// Stays -1 if no queried module has a node and becomes -2 once one has, so -2 means
			// nodes exist but none has reached phi instances.
			long result = -1;
			List<(decimal activation, decimal[] key)> best = null;
			for (long i = first; i <= last; i++) {
				if (modules[i].FirstNode == null)
					continue;
				result = -2;
				// Its result is unused; the loop below reads the AlternativeChoice each node holds
				// after this call.
				modules[i].GetBMOutputWithMask(input, mask_vector, phi);
				List<(decimal activation, decimal[] key)> ranking = new List<(decimal activation, decimal[] key)>();
				for (TA_F2_node node = modules[i].FirstNode; node != null; node = node.next) {
					decimal[] center = Center(node);
					if (!node.IsNodeCandidate(phi))
						ranking.Add((node.AlternativeChoice, key_1_given ? center[(int)key_1_length..] : center[..(int)key_1_length]));
				}
				// Only a strictly higher top activation replaces the kept ranking, so on a tie the
				// lower module wins.
				if (ranking.Count > 0 && (best == null || ranking.Max(neuron => neuron.activation) > best[0].activation)) {
					best = ranking.OrderByDescending(neuron => neuron.activation).ToList();
					module_index = i + 1;
				}
			}
			if (best == null)
				return result;
			if (best[0].activation < F3_recall_threshold)
				return -3;
			recall = best;
			recall_position = 0;
			return module_index;
		}

		public bool RecallStep(out decimal[] recall_result, out decimal F3_activation) {
			recall_result = null;
			F3_activation = 0;
			if (recall == null || recall_position >= recall.Count)
				return false;
			F3_activation = recall[recall_position].activation;
			// Because the ranking falls, the first neuron below the threshold ends the recall; its
			// activation is still reported, and the position still advances.
			if (F3_activation >= F3_recall_threshold)
				recall_result = recall[recall_position].key;
			recall_position++;
			return recall_result != null;
		}
		public bool RecallStep(out byte[] recall_result, out decimal F3_activation) {
			bool recalled = RecallStep(out decimal[] result, out F3_activation);
			recall_result = recalled ? ToByte(result) : null;
			return recalled;
		}

		public void EndRecall() {
			recall = null;
		}
	}
}
