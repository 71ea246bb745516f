/*
 * Contract for showing a plain message or one built from a simple or full view model, returning
 * the MessageBoxResult for the view-model forms.
 */
using System.Windows;

using AlraVia.GuiTier.Common;

#nullable enable

namespace AlraVia.GuiTier.Services
{
    public interface IMessageBoxService
	{
		void ShowMessage(string msg);

		MessageBoxResult ShowMessage(MessageBoxSimpleViewModel vm);

		MessageBoxResult ShowMessage(MessageBoxFullViewModel vm);
	}
}
