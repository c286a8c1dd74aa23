/*
 * Holds an update check's outcome: version, cancel and updating flags, and any exception.
 */
using System;
namespace TORREBEX.Tools
{
	public class UpdateCheckResult
	{
		public FileVersion Version
		{
			get;
			set;
		}
		public bool IsCanceled
		{
			get;
			set;
		}
		public Exception ErrorInfo
		{
			get;
			set;
		}
		public bool IsUpdating
		{
			get;
			set;
		}
	}
}
