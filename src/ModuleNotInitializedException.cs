namespace LibTopoART {
	using System;

	/// <summary>
	/// Thrown by a prediction before the network has learnt any pattern.
	/// </summary>
	public class ModuleNotInitializedException : Exception {
		public ModuleNotInitializedException() : base("The module was not trained with any pattern.") {
		}
	}
}
