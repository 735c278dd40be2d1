namespace LibTopoART
{
    /// <summary>
    /// A node of <see cref="IF2">F2</see> that also contains the cyclic doubly
    /// linked list data to form threads as it is needed by a
    /// <see cref="IChain">chain</see>. 
    /// <para>Note: although these members are not an
    /// optional part of the functionality, it has proven simple and efficient
    /// to put these fields into the nodes of F2. The accessors are not meant
    /// for any other use.</para>
    /// </summary>
    interface IF2_node2<_FloatBaseType, _IntegerBaseType> : IF2_node<_FloatBaseType, _IntegerBaseType>
    {
        /// <summary>
        /// Points to the node's successor in the thread.
        /// </summary>
        IF2_node2<_FloatBaseType, _IntegerBaseType> ThreadNext { get; set; }

        /// <summary>
        /// Points to the node's predecessor in the thread.
        /// </summary>
        IF2_node2<_FloatBaseType, _IntegerBaseType> ThreadPrev { get; set; }

        /// <summary>
        /// Identifier of the thread containing the node.
        /// </summary>
        /// <remarks>
        /// The thread id is used to determine whether there is a thread
        /// (cycle) for a specific instance of <see cref="IChain">chain</see>.
        /// </remarks>
        long ThreadId { get; set; }
    }
}
