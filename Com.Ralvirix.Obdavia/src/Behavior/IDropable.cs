/*
 * Contract for a drop target; Drop's index defaults to -1.
 */
using System;
using System.Windows.Controls;

namespace Com.Ralvirix.Obdavia.Behavior
{
    interface IDropable
    {
        Type DataType { get; }

        void Drop(Object data, int index = -1);


    }

}
