namespace LibTopoART {
	using System;

	/// <summary>
	/// Library-wide settings.
	/// </summary>
	internal static class LibTopoART_info {
		/// <summary>
		/// Number of activation threads of each module.
		/// </summary>
		public static readonly int maximum_threads = Environment.ProcessorCount;
	}
}
