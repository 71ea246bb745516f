/*
 * Exception type for knowledge-base access failures. It derives from DbException, so handlers
 * catching DbException also catch it, and each constructor only passes its arguments to the base.
 */
using System;
using System.Runtime.Serialization;
using System.Data.Common;

namespace SellaTo.LogicTier
{
	[Serializable()]
	public class SolteniaKbException : DbException
	{
		public SolteniaKbException()
		{
		}

		public SolteniaKbException(string message) : base(message)
		{
		}

		public SolteniaKbException(string message, Exception innerException) : base(message, innerException)
		{
		}

		public SolteniaKbException(string message, int errorCode) : base(message, errorCode)
		{
		}

		/// <summary>
		/// This constructor lets serialization rebuild the exception, and it works together with
		/// the Serializable attribute.
		/// </summary>
		protected SolteniaKbException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
