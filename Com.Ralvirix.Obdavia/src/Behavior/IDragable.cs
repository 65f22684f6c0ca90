/*
 * Contract for a drag source: its data type and removal.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Com.Ralvirix.Obdavia.Behavior
{
    interface IDragable
    {


        Type DataType { get; }

        void Remove(Object i);
    }
}
