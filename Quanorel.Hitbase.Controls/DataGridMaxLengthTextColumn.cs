using System.Windows;
using System.Windows.Controls;

namespace Quanorel.Hitbase.Controls { 
    public class DataGridMaxLengthTextColumn : DataGridTextColumn {
        /// <summary>
        /// The most characters the editing text box takes; 0 is no limit.
        /// </summary>
        public int MaxLength { get; set; }

        /// <summary>
        /// Runs for every editing text box, also for one that a derived column builds itself.
        /// </summary>
        protected override object PrepareCellForEdit(FrameworkElement editingElement, RoutedEventArgs editingEventArgs) {
            ((TextBox)editingElement).MaxLength = MaxLength;
            return base.PrepareCellForEdit(editingElement, editingEventArgs);
        }
    }
}
