namespace PasswordExposureTest.Core {
	#region Using Directives

	#region Using Directives

	#region Using Directives

	#region Using Directives

	#region Using Directives

	using Enums;
	using Models;

	#endregion

	#endregion

	#endregion

	#endregion

	#endregion

	/// <summary>
	/// Event payload for scan failures; holds only the error text passed to scan error listeners.
	/// </summary>
	public class ScanErrorEventArgument {

		#region Public Properties

		#region Public Properties

		#region Public Properties

		#region Public Properties

		/// <summary>
		/// Settable by the raiser; may be null or empty.
		/// </summary>
		public string ErrorMessage { get; set; }

		#endregion

		#endregion

		#endregion

		#endregion

	}

}
