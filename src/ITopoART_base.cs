namespace LibTopoART {
	/// <summary>
	/// Base of the TopoART and TopoART_C access interfaces.
	/// </summary>
	public interface ITopoART_base {
	}

	/// <summary>
	/// Base of the TopoART_AM access interfaces.
	/// </summary>
	public interface ITopoART_AM_base {
	}

	/// <summary>
	/// Base of the TopoART_R access interfaces.
	/// </summary>
	public interface ITopoART_R_base {
	}

	/// <summary>
	/// Base of the recall interfaces.
	/// </summary>
	public interface IEndRecall {
		/// <summary>
		/// Ends the current recall.
		/// </summary>
		void EndRecall();
	}
}
