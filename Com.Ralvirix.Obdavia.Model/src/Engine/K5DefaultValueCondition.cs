/*
 * Value-like key describing the paper properties used for a default value lookup;
 * DefaultValueConditionFactory uses it to share equal instances. Equality and hashing cover all
 * six properties, and the constructor normalizes the color before storing it.
 */
using System;
using Com.Ralvirix.Obdavia.Model.Enums;

namespace Com.Ralvirix.Obdavia.Model.Engine
{
    public class K5DefaultValueCondition: IDefaultValueCondition, IEquatable<K5DefaultValueCondition>
    {
        public PaperTypeCode Type { get; private set; }
        public PaperCoatedCode Coated { get; private set; }
        public PaperColorType Color { get; private set; }
        public bool Prepunched { get; private set; }
        public bool Textured { get; private set; }
        public PaperWeightCode Weight { get; private set; }

        /// <summary>
        /// 引数は、値で比較可能なEnumのみ
        /// </summary>
        public K5DefaultValueCondition(PaperTypeCode type, PaperCoatedCode coated, PaperColorType color, bool prepunched, bool textured, PaperWeightCode weight)
        {
            Type = type;
            Coated = coated;
            // Only White and Black are kept; every other color becomes ColoredPaper1, so two
            // conditions that differ only in a non-white, non-black color compare equal.
            Color = toColorForCondition(color);
            Textured = textured;
            Prepunched = prepunched;
            Weight = weight;
        }

        private static PaperColorType toColorForCondition(PaperColorType color)
        {
            if (color == PaperColorType.White || color == PaperColorType.Black)
            {
                return color;
            }
            return PaperColorType.ColoredPaper1;
        }

        /// <summary>
        /// Dictionary lookups with the default comparer call this method because the class
        /// implements IEquatable, so it must agree with GetHashCode.
        /// </summary>
        public bool Equals(K5DefaultValueCondition other)
        {
            return this.Type == other.Type
                && this.Coated == other.Coated
                && this.Color == other.Color
                && this.Textured == other.Textured
                && this.Prepunched == other.Prepunched
                && this.Weight == other.Weight;
        }

        public override int GetHashCode()
        {
            // Combines the same six properties that Equals compares, so equal conditions always
            // hash alike.
            return this.Type.GetHashCode()
                ^ this.Coated.GetHashCode()
                ^ this.Color.GetHashCode()
                ^ this.Textured.GetHashCode()
                ^ this.Prepunched.GetHashCode()
                ^ this.Weight.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format("[Type:{0}, Coated:{1}, Color:{2}, Textured:{3}, Prepunched:{4}, Weight:{5}]",
                Type, Coated, Color, Textured, Prepunched, Weight);
        }
    }
}
