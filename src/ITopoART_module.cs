namespace LibTopoART {
	using System.Collections.Generic;
	using System.IO;

	/// <summary>
	/// Contract for one clustering module; phi is a usage or age threshold that decides which nodes
	/// count.
	/// </summary>
	internal interface ITopoART_module<_FloatBaseType, _IntegerBaseType> {
		/// <summary>
		/// Returns a list of categories
		/// </summary>
		List<CategoryInfo> Categories { get; }

		/// <summary>
		/// Number of training steps the module has processed.
		/// </summary>
		_IntegerBaseType LearningCycles { get; }

		/// <summary>
		/// Removes all uninformative node candidates (winner nodes used less than phi times [used for UAM])
		/// </summary>
		/// <param name="phi">Threshold of uninformative node candidates</param>
		void RemoveNodeCandidates(_IntegerBaseType phi);

		/// <summary>
		/// Computes cluster IDs using the graph from the UAM
		/// </summary>
		/// <param name="phi">Maximum age of a node</param>
		void ComputeClusterIDs(_IntegerBaseType phi);
		/// <summary>
		/// Finds the best match
		/// </summary>
		/// <returns>the IF2 node</returns>
		IF2_node<_FloatBaseType, _IntegerBaseType> GetBMNode();

		/// <summary>
		/// Returns a best match result for given input vector and mask vector.
		/// </summary>
		/// <param name="input">Input vector</param>
		/// <param name="mask_vector">Mask vector to enable/disable input streams</param>
		/// <param name="phi">Threshold to get cluster ID depending on node age</param>
		/// <returns>the node, cluster and class ID and the activation of the best matching node</returns>
		F2_output GetBMOutputWithMask(_FloatBaseType[] input, bool[] mask_vector, _IntegerBaseType phi);

		/// <summary>
		/// Saves module data into text format
		/// </summary>
		/// <param name="writer">TextWriter</param>
		void SaveText(TextWriter writer);
	}
}
