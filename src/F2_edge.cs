using System.IO;

namespace LibTopoART
{
    /// <summary>
    /// Represents the edge of the F2 graph.
    /// </summary>
    /// <remarks>
    /// Important: the instances of this class in memory will only exist, if
    /// the edge is already registered at the two nodes of the edge (<see cref="start"/>,
    /// <see cref="end"/>).
    /// </remarks>
    class F2_edge : IF2_edge<long>
    {
        /// <summary>
        /// Identifier of the start node of the edge.
        /// </summary>
        public readonly long start;

        /// <summary>
        /// Identifier of the end node of the edge.
        /// </summary>
        public readonly long end;

        /// <summary>
        /// Points to the next edge started at <see cref="start"/>.
        /// </summary>
        public F2_edge next;

        /// <summary>
        /// Constructs the edge by a start and an end node's identifier.
        /// </summary>
        /// <remarks>
        /// <see cref="next"/> is undefined when this constructor was called.
        /// </remarks>
        /// <param name="start_node">Identifier of the start node of the edge.</param>
        /// <param name="end_node">Identifier of the end node of the edge.</param>
        public F2_edge(long start_node, long end_node)
        {
            this.start = start_node;
            this.end = end_node;
            // Starts unlinked; the edge is only valid in memory once registered at both of its
            // nodes.
            this.next = null;
        }

        /// <summary>
        /// Loads the edge from a binary reader in the format used
        /// by the serialization.
        /// </summary>
        /// <remarks>
        /// <see cref="next"/> is undefined when this constructor was called.
        /// </remarks>
        /// <param name="reader">File to read the edge from.</param>
        public F2_edge(BinaryReader reader)
        {
            // Reads start before end to match Save; swapping the order would silently reverse
            // every loaded edge's direction.
            this.start = reader.ReadInt64();
            this.end   = reader.ReadInt64();
            // The loader has to relink the edge into its start node's list afterwards, since the
            // stream holds no link data.
            this.next  = null;
        }

        /// <summary>
        /// Identifier of the start node of the edge.
        /// </summary>
        /// <value>
        /// Internally just <see cref="start"/>, which is a readonly field.
        /// </value>
        public long From
        {
            get { return this.start; }
        }

        /// <summary>
        /// Points to the next edge started at <see cref="start"/>.
        /// </summary>
        public IF2_edge<long> Next
        {
            // Null marks the last edge in the list of edges leaving the start node.
            get { return this.next; }
        }

        /// <summary>
        /// Identifier of the end node of the edge.
        /// </summary>
        /// <value>
        /// Internally just <see cref="end"/>, which is a readonly field.
        /// </value>
        public long To
        {
            get { return this.end; }
        }

        /// <summary>
        /// Writes the edge to a TextWriter in non-binary format.
        /// </summary>
        /// <remarks>
        /// This is the old save function used for debugging.
        /// <seealso cref="Save" />
        /// </remarks>
        /// <param name="writer">File to output the edge to.</param>
        public void SaveText(TextWriter writer)
        {
            // Produces one line per edge, e.g. start 3 and end 7 give "3->7"; this text form is
            // not read back by the reader constructor.
            writer.WriteLine(this.start + "->" + this.end);
        }

        /// <summary>
        /// Writes the edge to a BinaryWriter in binary format.
        /// </summary>
        /// <remarks>
        /// Note: <see cref="next"/> will not be serialized,
        /// it will be (has to be) restored while loading.
        /// </remarks>
        /// <param name="writer">File to output the edge to.</param>
        public void Save(BinaryWriter writer)
        {
            // The binary form is exactly two Int64 values, start then end, 16 bytes per edge; the
            // reader constructor must read them in the same order.
            writer.Write(this.start);
            writer.Write(this.end);
        }
    }
}
