namespace LibTopoART {
	using System;

	/// <summary>
	/// Delegate method to create F2 nodes with spatial and temporal weights
	/// </summary>
	internal delegate _NodeType CreateF2Node<_NodeType, _IntegerBaseType, _SpatialFloatBaseType, _TemporalFloatBaseType>(_IntegerBaseType node_ID, _IntegerBaseType input_dimension, _SpatialFloatBaseType[] spatial_weights, _TemporalFloatBaseType[] temporal_weights);

	/// <summary>
	/// Delegate method to create modules
	/// </summary>
	/// <param name="input_length">Length of the input vector</param>
	/// <param name="F2_node_create_func">Method to create F2 nodes (see class F2_node<_FloatBaseType,_IntegerBaseType>)</param>
	/// <returns>an instance of an ART component</returns>
	internal delegate _ModuleType CreateModule<_ModuleType, _NodeType, _IntegerBaseType, _SpatialFloatBaseType, _TemporalFloatBaseType>(_IntegerBaseType input_length, _SpatialFloatBaseType rho, CreateF2Node<_NodeType, _IntegerBaseType, _SpatialFloatBaseType, _TemporalFloatBaseType> F2_node_create_func);
}
