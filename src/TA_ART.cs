using System.IO;

namespace LibTopoART {
	/// <summary>
	/// Factory for new category nodes, supplied by each network variant.
	/// </summary>
	internal delegate TA_F2_node CreateF2Node(long node_ID, long input_dimension, decimal[] weights);
	internal delegate TA_F2_node LoadF2Node(BinaryReader reader);
	/// <summary>
	/// Decides whether node matches input closely enough, given vigilance rho.
	/// </summary>
	internal delegate bool MatchFunction(TA_F2_node node, decimal rho);
}
