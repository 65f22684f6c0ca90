/*
 * Groups two MaxMin values, one for height and one for width, both publicly settable.
 */
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.Enums;

namespace Com.Ralvirix.Obdavia.Model.Enums
{
    public class CustomSizeDef
    {
        public MaxMin Height { get; set; }

        public MaxMin Width { get; set; }
    }
}
