using System.Collections.Generic;
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.Paper;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Service;

namespace Com.Ralvirix.Obdavia.Common.DataContainer.Constants
{
    /// <summary>
    /// The general paper properties of a media (type, weight, colour, coating, punched,
    /// textured) as the media detail page shows them. Reload reads them again from the media and
    /// notifies the ones that changed.
    /// </summary>
    public class PaperGeneralInfo : ModelBase
    {
        private readonly Media _media;

        private PaperType _paperType;
        private PaperWeight _weight;
        private PaperColor _color;
        private PaperCoated _coated;
        private string _isPunchedString;
        private string _isTexturedString;

        /// <summary>
        /// The values come from the media alone; the assigned trays and the machine only decide
        /// which values can be chosen, not what is shown.
        /// </summary>
        public PaperGeneralInfo(Media media, IEnumerable<string> assignedTrays, MachineSetting machineSetting)
        {
            _media = media;
            Reload();
        }

        public PaperType PaperType
        {
            get { return _paperType; }
            private set { if (!Equals(_paperType, value)) SetPropertyAndNotify(ref _paperType, value); }
        }

        public PaperWeight Weight
        {
            get { return _weight; }
            private set { if (!Equals(_weight, value)) SetPropertyAndNotify(ref _weight, value); }
        }

        public PaperColor Color
        {
            get { return _color; }
            private set { if (!Equals(_color, value)) SetPropertyAndNotify(ref _color, value); }
        }

        public PaperCoated Coated
        {
            get { return _coated; }
            private set { if (!Equals(_coated, value)) SetPropertyAndNotify(ref _coated, value); }
        }

        /// <summary>Display text of the punched flag; a change is notified as "IsPunched".</summary>
        public string IsPunchedString
        {
            get { return _isPunchedString; }
            private set { SetPropertyAndNotify(ref _isPunchedString, value, "IsPunched"); }
        }

        /// <summary>Display text of the textured flag; a change is notified as "IsTextured".</summary>
        public string IsTexturedString
        {
            get { return _isTexturedString; }
            private set { SetPropertyAndNotify(ref _isTexturedString, value, "IsTextured"); }
        }

        /// <summary>
        /// Reads the values from the media again, for example after its size or feed orientation
        /// changed.
        /// </summary>
        public void Reload()
        {
            Control control = _media.PrintControl;
            PaperTypeCode typeCode = (PaperTypeCode)control.PaperType;
            PaperType = new PaperType { Name = PaperTypeCodeTypeName.GetPaperLibName(typeCode) ?? typeCode.ToString(), DisplayName = PaperTypeCodeTypeName.GetDisplayNameByType(typeCode), Code = typeCode };
            PaperWeightCode weightCode = (PaperWeightCode)control.PaperWeight;
            Weight = new PaperWeight { Name = PaperWeightName.GetPaperLibName(weightCode) ?? weightCode.ToString(), DisplayName = PaperTypeDetailData.GetWeightDisplayName(PaperLibraryReader.GetInstance().GetMediaType(_media)), Code = weightCode };
            PaperColorType colorCode = (PaperColorType)control.Color;
            Color = new PaperColor { DisplayName = PaperColorName.GetPaperColorDisplayName(colorCode) ?? colorCode.ToString(), Code = colorCode };
            PaperCoatedCode coatedCode = (PaperCoatedCode)control.PaperCoated;
            Coated = new PaperCoated { Name = PaperCoatedName.GetPaperLibName(coatedCode) ?? coatedCode.ToString(), DisplayName = PaperCoatedName.GetPaperCoatedName(coatedCode), Code = coatedCode };
            IsPunchedString = PunchedTypeCodeTypeName.GetDisplayNameByType(control.Punched ? PunchedType.Punched : PunchedType.NoPunched);
            IsTexturedString = TextureTypeCodeTypeName.GetDisplayNameByType(control.TexturesSetting ? TextureType.TextureOn : TextureType.TextureeOff);
        }
    }

    /// <summary>
    /// The machines whose media carry a maker name: the K5 family, whose MQP data has the
    /// maker name field.
    /// </summary>
    public static class Machines
    {
        public const MachineType IM_C600 = MachineType.AndromedaP2;
        public const MachineType IM_C800 = MachineType.TaurusC3;
        public const MachineType IM_C830 = MachineType.TaurusP3;
    }

    /// <summary>
    /// Choices of the tab position shift, in whole millimetres from 0 to 15 (the range the media
    /// detail page accepts).
    /// </summary>
    public static class IndexShiftQualityTypeName
    {
        public static IEnumerable<string> GetDisplayNames()
        {
            for (int mm = 0; mm <= 15; mm++)
            {
                yield return mm.ToString();
            }
        }
    }
}
