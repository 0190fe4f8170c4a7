/*
 * Holds one error's message text in a plain, settable, unvalidated string property.
 */
namespace PasswordExposureTest.Core {
	#region Using Directives

	using Enums;
	using Models;

	#endregion

	public class ScanErrorEventArgument {

		#region Public Properties

		public string ErrorMessage { get; set; }

		#endregion

	}

}
