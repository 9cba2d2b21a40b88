using System;

namespace Telerik.Personalization
{
	/// <summary>
	/// Event arguments class for Save event of user panels
	/// </summary>
	public class PersonalizationSettingSaveEventArgs : EventArgs
	{
		private readonly bool _isError;
		private readonly string _message;

		public bool IsError
		{
			get { return _isError; }
		}

		public string Message
		{
			get { return _message; }
		}

		/// <summary>
		/// Carries a save result: an error flag and a message, both fixed at construction.
		/// </summary>
		public PersonalizationSettingSaveEventArgs(bool isError, string message)
		{
			_isError = isError;
			_message = message;
		}
	}
}
