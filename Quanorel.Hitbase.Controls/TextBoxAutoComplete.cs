using Quanorel.Hitbase.DataBaseEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace Quanorel.Hitbase.Controls { 
    public class TextBoxAutoComplete : TextBox {
        private bool completing;

        public AutoCompleteTextBoxType AutoCompleteTextBoxType { get; set; }
        public DataBase DataBase { get; set; }

        /// <summary>
        /// When the user adds text, the first database value of this box's kind that starts with it
        /// completes it: the typed text stays and the completed rest is selected, so typing on
        /// replaces it. Deleting completes nothing.
        /// </summary>
        protected override void OnTextChanged(TextChangedEventArgs e) {
            base.OnTextChanged(e);
            if (completing || DataBase == null || Text.Length == 0 || !e.Changes.Any(change => change.AddedLength > 0)) {
                return;
            }
            string typed = Text;
            string match = GetValues().FirstOrDefault(value => value != null && value.Length > typed.Length && value.StartsWith(typed, StringComparison.CurrentCultureIgnoreCase));
            if (match == null) {
                return;
            }
            completing = true;
            Text = typed + match.Substring(typed.Length);
            Select(typed.Length, match.Length - typed.Length);
            completing = false;
        }

        private IEnumerable<string> GetValues() {
            switch (AutoCompleteTextBoxType) {
                case AutoCompleteTextBoxType.Artist:
                    return DataBase.CDs.Select(cd => cd.Artist).Concat(DataBase.CDs.SelectMany(cd => cd.Tracks).Select(track => track.Artist));
                case AutoCompleteTextBoxType.CDTitle:
                    return DataBase.CDs.Select(cd => cd.Title);
                default:
                    return DataBase.CDs.SelectMany(cd => cd.Tracks).Select(track => track.Title);
            }
        }
    }
}
