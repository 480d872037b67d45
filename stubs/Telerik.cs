// Small working replacement for the grid control library: RadGridView and GridViewComboBoxColumn, with
// the members that this application calls and the drop-down work that a host needs to show and pick.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace Telerik.Windows.Controls
{
    public class RadGridView : UIElement
    {
        public IEnumerable ItemsSource { get; set; }
        public bool AutoGenerateColumns { get; set; }
        /// <summary>
        /// Columns holds only combo-box columns in this stub, unlike Telerik's RadGridView, whose
        /// column collection takes any kind of GridViewColumn.
        /// </summary>
        public List<GridViewComboBoxColumn> Columns { get; } = new List<GridViewComboBoxColumn>();
    }

    public class GridViewComboBoxColumn
    {
        public string Header { get; set; }
        public Binding DataMemberBinding { get; set; }
        public Binding ItemsSourceBinding { get; set; }
        public string SelectedValueMemberPath { get; set; }
        public string DisplayMemberPath { get; set; }
        public IEnumerable ItemsSource { get; set; }

        public IEnumerable<string> GetChoices(object item) => Choices(item).Select(Display);

        public string GetCellText(object item)
        {
            object value = Read(item, DataMemberBinding.Path);
            return Display(Choices(item).FirstOrDefault(choice => Equals(Read(choice, SelectedValueMemberPath), value)));
        }

        public void Pick(object item, string text) =>
            item.GetType().GetProperty(DataMemberBinding.Path).SetValue(item, Read(Choices(item).First(choice => Display(choice) == text), SelectedValueMemberPath));

        IEnumerable<object> Choices(object item) => (ItemsSource ?? (IEnumerable)Read(item, ItemsSourceBinding.Path)).Cast<object>();

        string Display(object choice) => Convert.ToString(Read(choice, DisplayMemberPath));

        static object Read(object source, string path) => source?.GetType().GetProperty(path).GetValue(source);
    }
}
