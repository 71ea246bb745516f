/*
 * Contract for a service that receives exceptions to handle.
 */
using System;

#nullable enable

namespace AlraVia.GuiTier.Services
{
	public interface IExceptionHandler
	{
		void HandleException(Exception ex);
	}
}
