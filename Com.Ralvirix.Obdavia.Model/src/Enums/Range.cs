namespace Com.Ralvirix.Obdavia.Model.Enums
{
    /// <summary>
    /// A range between two values, as used for paper weight categories.
    /// </summary>
    public class Range<T>
    {
        public Range(T min, T max)
        {
            this.Min = min;
            this.Max = max;
        }

        public T Min { get; private set; }

        public T Max { get; private set; }
    }
}
