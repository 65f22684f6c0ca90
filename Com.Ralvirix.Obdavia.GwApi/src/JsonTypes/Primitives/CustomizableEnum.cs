/*
 * Holds either a known member of TEnum or arbitrary text: each property setter clears the other
 * field. Parse tries EnumMember attribute values first and member names second, and text matching
 * neither is stored as CustomValue. ToString prefers the EnumMember value, then the member name,
 * then the custom text, so a member prints as its EnumMember value when it has one.
 */
using Com.Ralvirix.Obdavia.GwApi.Utils;
using System;

namespace Com.Ralvirix.Obdavia.GwApi.JsonTypes.Primitives
{
    public sealed class CustomizableEnum<TEnum>
        where TEnum : struct
    {
        private TEnum? _enumValue;
        private string _customValue;

        public TEnum? EnumValue
        {
            get
            {
                return _enumValue;
            }

            set
            {
                _enumValue = value;
                _customValue = null;
            }
        }

        public string CustomValue
        {
            get
            {
                return _customValue;
            }

            set
            {
                _customValue = value;
                _enumValue = null;
            }
        }

        public CustomizableEnum(string enumString)
        {
            Parse(enumString);
        }

        public CustomizableEnum(TEnum enumValue)
        {
            EnumValue = enumValue;
        }

        public override string ToString()
        {
            // Example: a member declared with EnumMember value tray_1 prints as tray_1, a member
            // without one prints its name, and an instance with neither field set prints an empty
            // string.
            return EnumValue?.GetAttributeOfType<System.Runtime.Serialization.EnumMemberAttribute>()?.Value
                ?? EnumValue?.ToString()
                ?? CustomValue
                ?? string.Empty;
        }

        public void Parse(string str)
        {
            TEnum? evalue = null;

            foreach (var it in Enum.GetValues(typeof(TEnum)))
            {
                if ((it as TEnum?)?.GetAttributeOfType<System.Runtime.Serialization.EnumMemberAttribute>()?.Value == str)
                {
                    evalue = (TEnum)it;
                    break;
                }
            }

            if (!evalue.HasValue)
            {
                foreach (var it in Enum.GetValues(typeof(TEnum)))
                {
                    if (it.ToString() == str)
                    {
                        evalue = (TEnum)it;
                        break;
                    }
                }
            }

            // Assigning through the properties in this order leaves exactly one field set for text
            // that matches no member: EnumValue = null clears CustomValue, then CustomValue stores
            // the text.
            EnumValue = evalue;
            if (!EnumValue.HasValue)
            {
                CustomValue = str;
            }
        }
    }
}
