/*
 * Turns an InitializedMediaProperty value into the localized text shown to the user, by looking it
 * up in a static map that is filled once from the Lang resources.
 */
using System.Collections.Generic;
using Com.Ralvirix.Obdavia.Model;
using Com.Ralvirix.Obdavia.Lang;
using System.Xml.Serialization;
using Com.Ralvirix.Obdavia.Utility;
using Com.Ralvirix.Obdavia.ViewModel;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using System.Windows;
using System.Windows.Controls;
using Com.Ralvirix.Obdavia.Machine;

namespace Com.Ralvirix.Obdavia.Logic
{
    public static class InitializedMediaPropertyExt
    {
        private static readonly Dictionary<InitializedMediaProperty, string> _displayNameMap = new Dictionary<InitializedMediaProperty, string>()
        {
           {InitializedMediaProperty.CalibrationName, Lang.Properties.Resources.MediaDetailExControlAdvancedCalibrationType } 
        };
        public static string GetDisplayName(this InitializedMediaProperty property)
        {
            // The dictionary indexer throws KeyNotFoundException for any value not in the map, and
            // only CalibrationName is mapped.
            return _displayNameMap[property];
        }
    }
}
