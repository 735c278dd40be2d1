namespace LibTopoART {
	/// <summary>
	/// The result of a masked TopoART_C prediction.
	/// </summary>
	public readonly struct TopoART_C_Prediction {
		/// <summary>
		/// Marks a class ID when no prediction was made.
		/// </summary>
		public const long NO_PREDICTION = -1;
		public readonly long class_ID;
		public readonly decimal activation;

		public TopoART_C_Prediction(long class_ID, decimal activation) {
			this.class_ID = class_ID;
			this.activation = activation;
		}
	}
}
