/*
 * Turns a media's print-control settings into the name strings PaperLib uses, and caches the
 * result per machine type. MediaTypeService.GetPaperLibNames builds a string key from six
 * print-control values. On first use of that key it creates a PaperLibNames through the
 * GetPaperLibName lookups, and afterwards it returns the cached instance. PaperLibNames is a value
 * holder whose properties are set only in its constructor and which compares field by field. It
 * matches itself against CMRicConversionType entries to find a manual media type, that type with a
 * weight suffix, or the coatings offered for its other attributes. The cache is static, so every
 * MediaTypeService instance in the process shares it.
 */
using log4net;
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Com.Ralvirix.Obdavia.Service
{
    public class PaperLibNames
    {
        /// <summary>
        /// Only code in this assembly can build one, such as CreatePaperLibNames below.
        /// </summary>
        internal PaperLibNames(string type, string coated, string prePunched, string textured, string color, string weight)
        {
            Type = type;
            Coated = coated;
            PrePunched = prePunched;
            Textured = textured;
            Color = color;
            Weight = weight;
        }
        public string Type { get; private set; }
        public string Coated { get; private set; }
        public string PrePunched { get; private set; }
        public string Textured { get; private set; }
        public string Color { get; private set; }
        public string Weight { get; private set; }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            PaperLibNames other = obj as PaperLibNames;
            if (other == null)
            {
                return false;
            }
            
            // Compares all six strings, Weight included, so two instances that differ only in
            // weight are not equal, even though GetConversionType treats them alike.
            return this.Type == other.Type && this.Coated == other.Coated && this.PrePunched == other.PrePunched
                    && this.Textured == other.Textured && this.Color == other.Color && this.Weight == other.Weight;
        }

        public override int GetHashCode()
        {
            // XORs the field hashes, with null counted as 0; equal fields always give equal
            // hashes, which keeps this consistent with Equals.
            return GetHashCode(Type) ^ GetHashCode(Coated) ^ GetHashCode(PrePunched) ^ GetHashCode(Textured) ^ GetHashCode(Color) ^ GetHashCode(Weight); 
        }

        private int GetHashCode(object field)
        {
            return field != null ? field.GetHashCode() : 0;
        }

        public string GetPaperLibMediaTypeValue(IEnumerable<CMRicConversionType> conversionList)
        {
            // Weight plays no part in the match and is appended afterwards. Example: ManualType
            // "Plain" with Weight "W2" gives "Plain_W2", an empty or null Weight gives "Plain",
            // and no matching entry gives null.
            String paperLibMediaType = GetConversionType(conversionList)?.ManualType;
            if(paperLibMediaType == null)
            {
                return null;
            }
            return paperLibMediaType + (string.IsNullOrEmpty(Weight) ? "" : "_" + Weight);
        }

        public CMRicConversionType GetConversionType(IEnumerable<CMRicConversionType> conversionList)
        {
            if(conversionList == null)
            {
                // A null list throws ArgumentException with the parameter name as its message; an
                // empty list yields null.
                throw new ArgumentException("conversionList");
            }
            // Takes the first entry whose five attributes equal this instance's as strings, so
            // list order decides between several matches; Weight is ignored.
            return  conversionList.FirstOrDefault(x =>
            {
                return (x.PaperType == Type
                        && x.Coated == Coated
                        && x.PrePunched == PrePunched
                        && x.Textured == Textured
                        && x.Color == Color);
            });
        }
        
        public IEnumerable<string> GetSupportedCoatings(IEnumerable<CMRicConversionType> conversionList)
        {
            // Uses the same match as GetConversionType with Coated left out, and yields the
            // distinct Coated values of every entry that agrees on type, pre-punch, texture and
            // color. The result is evaluated lazily and is empty when no entry agrees.
            return conversionList.Where(x =>
            {
                return (x.PaperType == Type
                        && x.PrePunched == PrePunched
                        && x.Textured == Textured
                        && x.Color == Color);
            }).Select(x => x.Coated).Distinct();
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            // Produces text like [Type=..., Coated=..., PrePunched=..., Textured=..., Color=...,
            // Weight=...]; a null field prints as nothing.
            builder.Append(String.Format("[{0}={1}, ", "Type", Type));
            builder.Append(String.Format("{0}={1}, ", "Coated", Coated));
            builder.Append(String.Format("{0}={1}, ", "PrePunched", PrePunched));
            builder.Append(String.Format("{0}={1}, ", "Textured", Textured));
            builder.Append(String.Format("{0}={1}, ", "Color", Color));
            builder.Append(String.Format("{0}={1}]", "Weight", Weight));

            return builder.ToString();
        }
    }

    /// <summary>
    /// PaperLibで使用される用紙情報です。
    /// PaperLib.dtaから取得した用紙情報とMediaTypeより生成されるLIST情報を提供します。
    /// </summary>
    public class MediaTypeService
    {
        /// <summary>
        /// キャッシュされたmedia情報を保持するMap
        /// key: MachineType value: <printConctrol.GetHashCode(), PaperLibNames>
        /// </summary>
        private static Dictionary<MachineType, Dictionary<string, PaperLibNames>> _mediaTypeMap = new Dictionary<MachineType, Dictionary<string, PaperLibNames>>();
        /// <summary>
        /// Mediaに該当するPaperLibの用紙情報を返却する
        /// </summary>
        public PaperLibNames GetPaperLibNames(Media media)
        {
            // A null media, or a media without a PrintControl, returns null without touching the
            // cache.
            if (media == null) return null;
            var printControl = media.PrintControl;
            if (printControl == null) return null;
            MachineType machine = media.Machine;
           
            return this.GetPaperLibNames(machine, printControl);
        }

        public PaperLibNames GetPaperLibNames(MachineType machine, Control printControl)
        {
            // MachineType毎にMapを作成する
            if (!_mediaTypeMap.ContainsKey(machine))
            {
                // Creates the inner map for a machine type the first time that machine is asked
                // for.
                _mediaTypeMap[machine] = new Dictionary<string, PaperLibNames>();
            }

            // The key joins the six raw control values with underscores. Two controls that agree
            // on paper type, coating, punch flag, texture flag, color and weight therefore share
            // one cached PaperLibNames, even if their other fields differ.
            string printControlKey = GenerateKey(printControl);
            if (!_mediaTypeMap[machine].ContainsKey(printControlKey))
            {
                // Built only on a cache miss; every later call with the same key returns this same
                // instance.
                _mediaTypeMap[machine][printControlKey] = this.CreatePaperLibNames(printControl);
            }

            return _mediaTypeMap[machine][printControlKey];
        }

        private string GenerateKey(Control printControl)
        {
            return string.Format("{0}_{1}_{2}_{3}_{4}_{5}",
                printControl.PaperType, printControl.PaperCoated, printControl.Punched, 
                printControl.TexturesSetting, printControl.Color, printControl.PaperWeight);
        }

        private PaperLibNames CreatePaperLibNames(Control printControl)
        {
            // Each raw value is cast to its enum and mapped to a PaperLib string. The punch and
            // texture booleans map to Punched or TextureOn when true and to the enum's zero value
            // when false.
            var type = PaperTypeCodeTypeName.GetPaperLibName((PaperTypeCode)printControl.PaperType);
            var coated = PaperCoatedName.GetPaperLibName((PaperCoatedCode)printControl.PaperCoated);
            var punched = PunchedTypeCodeTypeName.GetPaperLibName(printControl.Punched ? PunchedType.Punched : 0);
            var textured = TextureTypeCodeTypeName.GetPaperLibName(printControl.TexturesSetting ? TextureType.TextureOn : 0);
            var color = PaperColorName.GetPaperLibName((PaperColorType)printControl.Color);
            var weight = PaperWeightName.GetPaperLibName((PaperWeightCode)printControl.PaperWeight);
            return new PaperLibNames(type, coated, punched, textured, color, weight);
        }
    }
}
