/*
 * Error type that Activity throws when a lock cannot be cleared, read, created or removed.
 */
using System;

namespace LannoTro.ActivityTracking
{
	public class ActivityLockException : Exception
	{
		/// <summary>
		/// The default text describes a failed lock creation.
		/// </summary>
		public ActivityLockException()
			: base("Could not create activity lock.")
		{ }
		public ActivityLockException(string message) : base(message) { }
		public ActivityLockException(string message, Exception innerException) : base(message, innerException) { }
    }
}
