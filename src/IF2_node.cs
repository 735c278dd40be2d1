namespace LibTopoART
{
	using System;

	/// <summary>
	/// F2 node structure. Warning, if you change this declaration, all implementing classes have to be changed as well.
	/// </summary>
	internal interface IF2_node<_FloatBaseType, _IntegerBaseType>
	{
		/// <summary>
		/// Members used by the activation workers and by the modules that own the nodes.
		/// </summary>
		long ClassID { get; }
		long ClusterID { get; set; }
		IF2_node<_FloatBaseType, _IntegerBaseType> Next { get; }
		long NodeID { get; }

		/// <summary>
		/// Computes the alternative choice function for the prediction phase.
		/// </summary>
		/// <param name="x_F1">Input vector</param>
		/// <param name="mask_vector">Mask vector</param>
		void ComputeAlternativeChoiceFunction(
			_FloatBaseType[] x_F1,
			bool[] mask_vector);

		/// <summary>
		/// Computes choice and match functions for the training phase. 
		/// If a neccessary memory allocation field, it should throw a standard exception (e.g. OutOfMemoryException).
		/// </summary>
		/// <param name="x_F1">F1 input vector of real numbers</param>
		/// <param name="t_F1">F1 input vector of integers (used for time in ICEA/ISTAR modules)</param>
		/// <param name="mask_vector">Mask vector</param>
		/// <param name="alpha">Alpha parameter of the choice function</param>
		void ComputeChoiceAndMatchFunction(
			_FloatBaseType[] x_F1,
			_IntegerBaseType[] t_F1,
			bool[] mask_vector,
			_FloatBaseType alpha);

		/// <summary>
		/// Copy of the connected nodes
		/// </summary>
		/// <param name="size">Number of connected nodes</param>
		/// <param name="connected_node_IDs">A copy of all connected node IDs of the node</param>
		void GetConnectedNodeIDs(out int size, out long[] connected_node_IDs);
		/// <summary>
		/// Returns a copy of the learned spatial weight vector.
		/// </summary>
		decimal[] GetCopyOfSpatialWeights();
		/// <summary>
		/// Returns a copy of the learned temporal weight vector.
		/// </summary>
		decimal[] GetCopyOfTemporalWeights();
		/// <summary>
		/// Checks if the node is a node candidate
		/// </summary>
		/// <param name="phi">Competition phase phi</param>
		bool IsNodeCandidate(long phi);
	}
}
