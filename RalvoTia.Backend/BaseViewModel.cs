/*
 * Base for view models that notify data bindings of property changes: setters call
 * OnPropertyChanged with a property name, and Refresh walks property values that are themselves
 * view models before raising a change for every property.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace RalvoTia.Backend
{
    public abstract partial class BaseViewModel : INotifyPropertyChanged
    {
        public NAppModel AppModel { get; } = appModel;

        public bool HasCrystal => Saber.HasCrystal;

        public event PropertyChangedEventHandler PropertyChanged;

        private int pageSelector;
        public int PageSelector
        {
            get => pageSelector;
            set
            {
                pageSelector = value;
                // The name is passed as a literal, so renaming the property also means changing
                // this string.
                OnPropertyChanged("PageSelector");
            }
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string changedPropName = null)
        {
            // With no subscribers the event is null and nothing is raised.
            if (PropertyChanged != null)
            {
                PropertyChangedEventArgs e = new PropertyChangedEventArgs(changedPropName);
                PropertyChanged(this, e);
            }
        }

        public virtual void Refresh()
        {
            // Each property's getter runs twice here, once for the type test and once for the
            // Refresh call.
            foreach (var prop in this.GetType().GetProperties())
            {
                // Recurses into nested view models exposed as properties, then tells all bindings
                // to refresh.
                if (typeof(BaseViewModel).IsAssignableFrom(prop.GetValue(this)?.GetType()))
                {
                    (prop.GetValue(this) as BaseViewModel)?.Refresh();
                }
            }
            // An empty name marks every property of this view model as changed.
            OnPropertyChanged("");
        }

        private static NAppModel appModel = new NAppModel();
    }
}
