using System;

namespace DordaDor.SkillCon
{
	/// <summary>
	/// Encapsulates the container and specific error message produced to the caller
	/// </summary>
	public class DocumentException : SkillConException
	{
		/// <summary>
		/// Both constructors only pass their arguments to SkillConException.
		/// </summary>
		public DocumentException(String message)
			: base(message)
		{
		}

		public DocumentException(String message, Exception innerException)
			:
			base(message, innerException)
		{
		}
	}
}
