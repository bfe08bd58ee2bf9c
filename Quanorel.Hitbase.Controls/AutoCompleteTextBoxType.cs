namespace Quanorel.Hitbase.Controls { 
    /// <summary>
    /// The kind of value a TextBoxAutoComplete completes.
    /// </summary>
    public enum AutoCompleteTextBoxType {
        Artist,
        CDTitle,
        Trackname
    }
}
