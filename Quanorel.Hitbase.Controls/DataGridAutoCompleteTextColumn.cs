/*
 * Supplies a DataGrid text column whose editing cell is an autocomplete text box, carrying over
 * the column's autocomplete type and database to each box it creates.
 */
using Quanorel.Hitbase.DataBaseEngine;
using System.Windows;
using System.Windows.Controls;

namespace Quanorel.Hitbase.Controls { 
    public class DataGridAutoCompleteTextColumn : DataGridMaxLengthTextColumn {
        public AutoCompleteTextBoxType AutoCompleteTextBoxType { get; set; }
        public DataBase DataBase { get; set; }

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem) {
            TextBoxAutoComplete textBox = new TextBoxAutoComplete();
            textBox.AutoCompleteTextBoxType = AutoCompleteTextBoxType;
            textBox.DataBase = DataBase;
            // With the row's item as data context, the column's Binding path resolves against that
            // row when the box's text is bound below.
            textBox.DataContext = dataItem;

            textBox.SetBinding(TextBox.TextProperty, Binding);

            return textBox;
        }
    }
}
