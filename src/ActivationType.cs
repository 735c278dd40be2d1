namespace LibTopoART {
	/// <summary>
	/// Selects the functions the activation threads compute.
	/// </summary>
	internal enum ActivationType {
		Training,
		Prediction
	}
}
