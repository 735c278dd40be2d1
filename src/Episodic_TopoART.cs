namespace LibTopoART {
	using System.Collections.Generic;
	using System.Linq;

	/// <summary>
	/// Episodic memory: a TopoART network that also stores the stream of its inputs as sequences
	/// of F3 nodes, each pointing to module 0's best match, and recalls them from a stimulus.
	/// </summary>
	public class Episodic_TopoART : TopoART, IDecimalAccess_Episodic_recall, IByteAccess_Episodic_recall {
		private decimal F3_recall_threshold;
		private long sequence_length;
		/// <summary>
		/// Number of inputs learnt.
		/// </summary>
		private long time;
		/// <summary>
		/// First F3 node of each complete sequence.
		/// </summary>
		private List<ETA_F3_node> sequences = new List<ETA_F3_node>();
		private ETA_F3_node buffer_first;
		private ETA_F3_node buffer_last;
		private long buffer_length;
		/// <summary>
		/// Sequences of the current recall, ranked from the highest activation, with their
		/// numbers and most activated F3 nodes; null outside a recall.
		/// </summary>
		private List<(decimal activation, long number, ETA_F3_node node)> recall;
		private int recall_position;
		private ETA_F3_node current;

		public Episodic_TopoART(long input_length, decimal rho_a, decimal beta_sbm, long phi, long tau, decimal F3_recall_threshold, long sequence_length, long number_of_modules = 2)
			: base(input_length, rho_a, beta_sbm, phi, tau, number_of_modules) {
			this.F3_recall_threshold = F3_recall_threshold;
			this.sequence_length = sequence_length;
		}

		internal override TA_F2_node CreateNode(long node_ID, long input_dimension, decimal[] weights) {
			return new ETA_F2_node(node_ID, -1, weights, time);
		}

		/// <summary>
		/// Learns the input and appends an F3 node for module 0's best match to the sequence
		/// buffer; a full buffer is a learnt sequence.
		/// </summary>
		public override void Learn(decimal[] input) {
			t_F1 = new long[] { ++time };
			base.Learn(input);
			ETA_F3_node node = new ETA_F3_node((FTA_F2_node)modules[0].GetBMNode());
			if (buffer_last == null)
				buffer_first = node;
			else
				buffer_last.next = node;
			buffer_last = node;
			if (++buffer_length == sequence_length) {
				sequences.Add(buffer_first);
				buffer_first = buffer_last = null;
				buffer_length = 0;
			}
		}

		public long BeginRecall(decimal[] stimulus) {
			EndRecall();
			if (modules[0].FirstNode == null)
				return -1;
			if (sequences.Count == 0)
				return -2;
			decimal[] x_F1 = TA_ART.ComplementCode(stimulus);
			List<(decimal activation, long number, ETA_F3_node node)> ranking = new List<(decimal activation, long number, ETA_F3_node node)>();
			for (int number = 0; number < sequences.Count; number++) {
				ETA_F3_node best = null;
				for (ETA_F3_node node = sequences[number]; node != null; node = node.next) {
					node.BestMatchingF2Node.ComputeAlternativeChoiceFunction(x_F1, null);
					if (best == null || node.BestMatchingF2Node.AlternativeChoice > best.BestMatchingF2Node.AlternativeChoice)
						best = node;
				}
				if (best.BestMatchingF2Node.AlternativeChoice >= F3_recall_threshold)
					ranking.Add((best.BestMatchingF2Node.AlternativeChoice, number, best));
			}
			if (ranking.Count == 0)
				return -3;
			recall = ranking.OrderByDescending(sequence => sequence.activation).ToList();
			recall_position = 0;
			return recall[0].number;
		}
		public long BeginRecall(byte[] stimulus) {
			return BeginRecall(ToDecimal(stimulus));
		}

		public bool InterEpisodeRecallStep(out decimal[] recall_result, out decimal F3_activation) {
			recall_result = null;
			F3_activation = 0;
			if (recall == null || recall_position >= recall.Count)
				return false;
			F3_activation = recall[recall_position].activation;
			current = recall[recall_position++].node;
			recall_result = Center(current.BestMatchingF2Node);
			return true;
		}
		public bool InterEpisodeRecallStep(out byte[] recall_result, out decimal F3_activation) {
			bool recalled = InterEpisodeRecallStep(out decimal[] result, out F3_activation);
			recall_result = recalled ? ToByte(result) : null;
			return recalled;
		}

		public bool IntraEpisodeRecallStep(out decimal[] recall_result) {
			current = current?.next;
			recall_result = current == null ? null : Center(current.BestMatchingF2Node);
			return current != null;
		}
		public bool IntraEpisodeRecallStep(out byte[] recall_result) {
			bool recalled = IntraEpisodeRecallStep(out decimal[] result);
			recall_result = recalled ? ToByte(result) : null;
			return recalled;
		}

		public void EndRecall() {
			recall = null;
			current = null;
		}
	}
}
