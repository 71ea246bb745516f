using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace AlraVia.GuiTier
{
    /// <summary>
    /// Base of the view models: raises PropertyChanged for the bound views and holds the window
    /// title of the dialog view models.
    /// </summary>
    public abstract class BaseViewModel : INotifyPropertyChanged
    {
        private string title = string.Empty;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Title
        {
            get => title;
            set => SetProperty(ref title, value);
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Stores the value and raises PropertyChanged if it differs from the stored one.
        /// </summary>
        /// <param name="onChanging">Called with the new value before it is stored.</param>
        /// <param name="onChanged">Called with the new value after PropertyChanged was raised.</param>
        /// <returns>False if the value was already stored.</returns>
        protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null,
            Action<T> onChanging = null, Action<T> onChanged = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
                return false;

            onChanging?.Invoke(value);
            storage = value;
            OnPropertyChanged(propertyName);
            onChanged?.Invoke(value);
            return true;
        }
    }
}
