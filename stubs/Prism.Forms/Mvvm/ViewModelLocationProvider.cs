// Stands in for Prism (Prism.Forms): which view model a view gets, and who creates it.
using System;
using System.Collections.Generic;

namespace Prism.Mvvm
{
    public static class ViewModelLocationProvider
    {
        static readonly Dictionary<string, Type> _viewModelTypes = new Dictionary<string, Type>();
        static Func<object, Type, object> _viewModelFactory = (view, type) => Activator.CreateInstance(type);

        /// <summary>viewTypeName is the view's full type name.</summary>
        public static void Register(string viewTypeName, Type viewModelType)
        {
            _viewModelTypes[viewTypeName] = viewModelType;
        }

        /// <summary>The factory gets the view and the view model type; the application base sets one over its container.</summary>
        public static void SetDefaultViewModelFactory(Func<object, Type, object> viewModelFactory)
        {
            _viewModelFactory = viewModelFactory;
        }

        /// <summary>Creates the view's view model and hands both to setDataContext; does nothing when the view has none.</summary>
        public static void AutoWireViewModelChanged(object view, Action<object, object> setDataContext)
        {
            if (!_viewModelTypes.TryGetValue(view.GetType().ToString(), out var viewModelType))
                return;

            setDataContext(view, _viewModelFactory(view, viewModelType));
        }
    }
}
