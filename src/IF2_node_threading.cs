/*
 * Extends the F2 node with previous and next links and a slot index, so nodes form per-thread
 * doubly linked lists.
 */
namespace LibTopoART {
	/// <summary>
	/// F2 node structure
	/// </summary>
	internal interface IF2_node_threading<_FloatBaseType, _IntegerBaseType> : IF2_node<_FloatBaseType, _IntegerBaseType>
	{
		IF2_node_threading<_FloatBaseType, _IntegerBaseType> ThreadNext { get; set; }
		IF2_node_threading<_FloatBaseType, _IntegerBaseType> ThreadPrev { get; set; }
		long ThreadId { get; set; }
	}
}
