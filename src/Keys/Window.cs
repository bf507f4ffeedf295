using System;

namespace UwpToolUpgrader.Localization.Keys
{
	/// <summary>
	/// Each public static key gets the FullKey "Window.&lt;name&gt;", derived from the nested Key
	/// class.
	/// </summary>
	public static class Window
	{
		// Title of the main Window
		public static readonly Key WindowTitle = new Key("WindowTitle");
		// Progress Update
		public static readonly Key ProgressUpdate = new Key("ProgressUpdate");
		// Distribution in process
		public static readonly Key DownloadInProgress = new Key("DownloadInProgress");
		// Download button text and status
		public static readonly Key Download = new Key("Download");
		// ReleaseNotes
		public static readonly Key ReleaseNotes = new Key("ReleaseNotes");
		// Terms and Conditions
		public static readonly Key TermsAndConditions = new Key("TermsAndConditions");
		// Uninstall
		public static readonly Key Uninstall = new Key("Uninstall");
		// Install
		public static readonly Key Install = new Key("Install");
		// Close the running app
		public static readonly Key CloseProcess = new Key("CloseProcess");
		// Previous button text
		public static readonly Key Previous = new Key("Previous");
		// Continue button text
		public static readonly Key Continue = new Key("Continue");
		//Abort button text
		public static readonly Key Abort = new Key("Abort");
		// ExportPDF button text
		public static readonly Key ExportPdf = new Key("ExportPdf");
		// Retry button text
		public static readonly Key Retry = new Key("Retry");
		// Loading string
		public static readonly Key Loading = new Key("Loading");
		// DownloadTerminated string
		public static readonly Key DownloadTerminated = new Key("DownloadTerminated");
		// All keys of this class
		public static readonly AllKey AllKeys = new AllKey();

		/// <summary>
		/// Must stay nested directly in Window. The resource name is the type name cut at its last
		/// '+', so "Window+Key" gives "Window".
		/// </summary>
		public class Key : BaseKey
		{
			public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

			/// <summary>
			/// Allows declarations of the form Key X = "X", which ResxChecker matches by text.
			/// </summary>
			public static implicit operator Key(string key)
			{
				return new Key(key);
			}
		}

		public class StringKey : BaseStringKey
		{
			public StringKey(string key, string str = null) : base(key, str) { }

			public static implicit operator StringKey(string key)
			{
				return new StringKey(key);
			}
		}

		/// <summary>
		/// Not recursive. It finds Window's static keys by removing "+AllKey" from its own type
		/// name, so it must stay nested here under that name.
		/// </summary>
		public class AllKey : AllKeysBase
		{
			public AllKey() : base() { }
		}
	}
}
