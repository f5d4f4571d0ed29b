using System;
using UnityEngine;

namespace Chronos
{
	/// <summary>
	/// Represents an internal error in Chronos.
	/// </summary>
	public class ChronosException : Exception
	{
		/// <summary>
		/// These match the three standard Exception constructors and pass everything to the base.
		/// </summary>
		public ChronosException() : base() { }
		public ChronosException(string message) : base(message) { }
		public ChronosException(string message, Exception innerException) : base(message, innerException) { }
	}
}
