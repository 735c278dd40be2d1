namespace LibTopoART {
	/// <summary>
	/// Incremental classification: a TopoART network whose nodes carry the class they were made
	/// for and match inputs of that class only.
	/// </summary>
	public class TopoART_C : TopoART, IDecimalAccess_TopoART_C, IByteAccess_TopoART_C {
		/// <summary>
		/// Class of the input being learnt.
		/// </summary>
		private long class_ID = -1;

		public TopoART_C(long input_length, decimal rho_a, decimal beta_sbm, long phi, long tau, long number_of_modules = 2)
			: base(input_length, rho_a, beta_sbm, phi, tau, number_of_modules) {
		}

		internal override TA_F2_node CreateNode(long node_ID, long input_dimension, decimal[] weights) {
			return new FTA_F2_node(node_ID, class_ID, weights);
		}
		internal override bool Match(TA_F2_node node, decimal rho) {
			return node.ClassID == class_ID && base.Match(node, rho);
		}

		public void Learn(decimal[] input, long class_ID) {
			this.class_ID = class_ID;
			Learn(input);
		}
		public void Learn(byte[] input, long class_ID) {
			Learn(ToDecimal(input), class_ID);
		}

		/// <summary>
		/// Asks the modules from the last to the first; the first that has a node with at least
		/// nu instances answers.
		/// </summary>
		public TopoART_C_Prediction Predict(decimal[] input, bool[] mask_vector, long nu) {
			if (modules[0].LearningCycles == 0)
				throw new ModuleNotInitializedException();
			for (long i = modules.Length - 1; i >= 0; i--) {
				F2_output output = modules[i].GetBMOutputWithMask(input, mask_vector, nu);
				if (output.node_ID != F2_output.NO_PREDICTION)
					return new TopoART_C_Prediction(output.class_ID, output.activation);
			}
			return new TopoART_C_Prediction(TopoART_C_Prediction.NO_PREDICTION, 0);
		}
		public long Predict(decimal[] input, long nu) {
			return Predict(input, null, nu).class_ID;
		}
		public TopoART_C_Prediction Predict(byte[] input, bool[] mask_vector, long nu) {
			return Predict(ToDecimal(input), mask_vector, nu);
		}
		public long Predict(byte[] input, long nu) {
			return Predict(ToDecimal(input), null, nu).class_ID;
		}
	}
}
