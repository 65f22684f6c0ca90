using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Com.Ralvirix.Obdavia.Model.Common
{
    /// <summary>
    /// Base of models and view models that tell bound views about property changes.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ModelBase : INotifyPropertyChanged
    {
        /// <summary>
        /// Not serialized, so a deserialized or cloned object starts without subscribers.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for the property; value is the new value, for overriders.
        /// </summary>
        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = "", object value = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Stores value in field and notifies; an equal value changes nothing and returns false.
        /// </summary>
        protected bool SetPropertyAndNotify<T>(ref T field, T value, [CallerMemberName] string propertyName = "")
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }

            field = value;
            this.RaisePropertyChanged(propertyName, value);
            return true;
        }

        /// <summary>
        /// Sets the named public property of target and notifies propertyName of this object. The
        /// value is converted to the property type first, so an int can set an enum property.
        /// </summary>
        protected bool SetPropertyAndNotify(object target, string targetPropertyName, object value, [CallerMemberName] string propertyName = "")
        {
            if (target == null)
            {
                throw new ArgumentNullException(nameof(target));
            }

            PropertyInfo property = target.GetType().GetProperty(targetPropertyName);
            if (property == null)
            {
                throw new ArgumentException(string.Format("{0} has no property {1}", target.GetType().Name, targetPropertyName));
            }

            Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            if (value != null && !type.IsInstanceOfType(value))
            {
                value = type.IsEnum ? Enum.ToObject(type, value) : Convert.ChangeType(value, type);
            }

            if (Equals(property.GetValue(target), value))
            {
                return false;
            }

            property.SetValue(target, value);
            this.RaisePropertyChanged(propertyName, value);
            return true;
        }
    }
}
