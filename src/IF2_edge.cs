namespace LibTopoART
{
    /// <summary>
    /// Represents an edge of the F2 graph.
    /// </summary>
    interface IF2_edge<_IntegerBaseType>
    {
        /// <summary>
        /// Points to the next edge.
        /// </summary>
        IF2_edge<_IntegerBaseType> Next { get; }

        /// <summary>
        /// The edge's start node (directed).
        /// </summary>
        _IntegerBaseType From { get; }

        /// <summary>
        /// The edge's end node (directed).
        /// </summary>
        _IntegerBaseType To { get; }
    }
}
