/*
 * Plain holder for minimum and maximum values along a main and a sub direction. The parameterless
 * constructor leaves all four at 0, and neither constructor relates the minimums to the maximums.
 */
namespace Com.Ralvirix.Obdavia.Model.Setting
{
    public class SizeRange
    {
        public SizeRange()     
        {}

        public SizeRange(int mainMin, int mainMax, int subMin, int subMax)
        {            
            this.MainMin = mainMin;
            this.MainMax = mainMax;
            this.SubMin = subMin;
            this.SubMax = subMax;
        }

        public int MainMin { get; set; }

        public int MainMax { get; set; }

        public int SubMin { get; set; }

        public int SubMax { get; set; }
    }
}
